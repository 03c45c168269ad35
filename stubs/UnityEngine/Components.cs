// Stand-in for Unity 4's built-in components and assets: plain state, no rendering or sound.
// Camera (each frame it calls OnRenderImage on its scripts), Animation, Animator, AudioSource,
// Material/Shader/Texture/RenderTexture, Graphics.Blit, BoxCollider with Physics.Raycast and
// OnTriggerEnter, and NavMeshAgent, which walks its object straight toward its destination.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public sealed class Camera : Behaviour {
		public float fieldOfView = 60f;

		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// The renderer's part: the frame passes through OnRenderImage of each enabled script.
		/// </summary>
		internal void Render() {
			RenderTexture source = new RenderTexture(Screen.width, Screen.height, 24);
			foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToList()) {
				if (!mb.isActiveAndEnabled || UnityHost.FindMethod(mb.GetType(), "OnRenderImage") == null) continue;
				RenderTexture destination = new RenderTexture(Screen.width, Screen.height, 24);
				UnityHost.CallMessage(mb, "OnRenderImage", source, destination);
				source = destination;
			}
		}
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public float time;
		public float length { get { return clip.length; } }
	}

	public sealed class Animation : Behaviour {
		public AnimationClip clip;
		public bool playAutomatically = true;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		bool autoPlayed;

		internal override void ResetEngineState() {
			base.ResetEngineState();
			states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, clip = s.Value.clip, speed = s.Value.speed });
			playing = null;
			autoPlayed = false;
		}

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name) && clip != null && clip.name == name) AddClip(clip, name);
				AnimationState s;
				return states.TryGetValue(name, out s) ? s : null;
			}
		}
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, clip = clip }; }
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) {
			AnimationState s = this[animation];
			if (s == null) return false;
			s.time = 0f;
			playing = s;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// Both overloads start the clip at once with no blend, unlike Unity, which fades between
		/// the states over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop() { playing = null; }

		internal void Advance(float dt) {
			if (!autoPlayed) {
				autoPlayed = true;
				if (playAutomatically && playing == null) Play();
			}
			if (playing == null) return;
			playing.time += dt * playing.speed;
			if (playing.time >= playing.length) playing = null;
		}
	}

	public sealed class Animator : Behaviour {
		public float speed = 1f;
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal override void ResetEngineState() { base.ResetEngineState(); parameters = new Dictionary<string, object>(parameters); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		/// <summary>
		/// The trigger stays true here until something sets it again, unlike Unity, where the
		/// transition that uses a trigger resets it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
	}

	public class AudioClip : Object {
		public float length;
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public AudioClip lastPlayedOneShot { get; private set; }
		public int oneShotCount { get; private set; }
		/// <summary>
		/// Play only raises the flag, so isPlaying stays true until Stop, unlike Unity, where it
		/// turns false when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		/// <summary>
		/// volumeScale is ignored; the call only records the clip and counts it, while Unity plays
		/// the clip at that scale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			lastPlayedOneShot = clip;
			oneShotCount++;
		}
	}

	public class Shader : Object {
		public bool isSupported { get; private set; }
		/// <summary>
		/// The stand-in's own constructor: a shader named so, supported or not on this "device".
		/// </summary>
		public Shader(string name, bool supported = true) { this.name = name; isSupported = supported; }
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture {
		/// <summary>
		/// The material the last Graphics.Blit drew into this texture through.
		/// </summary>
		public Material blitMaterial;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Material : Object {
		public Shader shader;
		Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source) : this(source.shader) { properties = new Dictionary<string, object>(source.properties); }
		internal override Object CloneAsset() { return new Material(this); }
		T Get<T>(string name) { object v; return properties.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetTexture(string name, Texture value) { properties[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name); }
		public void SetVector(string name, Vector4 value) { properties[name] = value; }
		public Vector4 GetVector(string name) { return Get<Vector4>(name); }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
	}

	public static class Graphics {
		public static void Blit(Texture source, RenderTexture dest) { Blit(source, dest, null); }
		/// <summary>
		/// Draws source into dest through the material, which gets the source as _MainTex.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat) {
			// No pixels are drawn, unlike Unity, which renders source into dest through the
			// material's shader; the stub only records the material.
			if (mat != null) mat.mainTexture = source;
			dest.blitMaterial = mat;
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
		internal virtual bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = default(RaycastHit); return false; }
		internal virtual Vector3[] Corners() { return new Vector3[0]; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3[] Corners() {
			Vector3[] c = new Vector3[8];
			for (int i = 0; i < 8; i++)
				c[i] = transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
			return c;
		}

		/// <summary>
		/// Slab test in the box's own space; a world ray maps there linearly, so the hit's t is
		/// its world distance.
		/// </summary>
		internal override bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = default(RaycastHit);
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			float tMin = 0f, tMax = maxDistance;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-8f) {
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
				if (tMin > tMax) return false;
			}
			hit = new RaycastHit { collider = this, distance = tMin, point = ray.GetPoint(tMin) };
			return true;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders() { return UnityHost.Behaviours().OfType<Collider>().Where(c => c.isActiveAndEnabled).ToList(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
		/// <summary>
		/// The nearest enabled collider that the ray meets within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (Collider c in Colliders()) {
				RaycastHit h;
				if (c.Raycast(ray, out h, maxDistance) && (!found || h.distance < hitInfo.distance)) {
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity);
		}

		/// <summary>
		/// OnTriggerEnter for each pair, one of them a trigger, whose world boxes start to overlap.
		/// </summary>
		internal static void CheckTriggers() {
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					// Unity sends trigger messages only when one of the pair has a Rigidbody; this
					// stub needs none.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b)) now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> p in now.Where(p => !touching.Contains(p)).ToList()) {
				Send(p.Item1, p.Item2);
				Send(p.Item2, p.Item1);
			}
			touching = now;
		}

		internal static void Clear() { touching.Clear(); }

		static void Send(Collider to, Collider other) {
			if (!to) return;
			foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (mb.isActiveAndEnabled) UnityHost.CallMessage(mb, "OnTriggerEnter", other);
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3[] ca = a.Corners(), cb = b.Corners();
			if (ca.Length == 0 || cb.Length == 0) return false;
			// The test compares the axis-aligned world bounds of each box's corners, so a rotated
			// box can report a touch that Unity, which tests the real shapes, would not.
			return ca.Min(v => v.x) <= cb.Max(v => v.x) && cb.Min(v => v.x) <= ca.Max(v => v.x)
				&& ca.Min(v => v.y) <= cb.Max(v => v.y) && cb.Min(v => v.y) <= ca.Max(v => v.y)
				&& ca.Min(v => v.z) <= cb.Max(v => v.z) && cb.Min(v => v.z) <= ca.Max(v => v.z);
		}
	}

	public sealed class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 target;
		bool hasPath, stopped;

		public Vector3 destination {
			get { return hasPath ? target : transform.position; }
			set { target = value; hasPath = true; stopped = false; }
		}
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }
		public void Stop() { stopped = true; }
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }

		/// <summary>
		/// Walks straight toward the destination at speed, facing the way it goes.
		/// </summary>
		internal void Walk(float dt) {
			// The agent moves in a straight line through anything in its way, unlike Unity's
			// agent, which follows a path over the NavMesh with acceleration.
			if (!hasPath || stopped) return;
			Vector3 d = target - transform.position;
			d.y = 0f;
			if (d.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(d);
			transform.position = Vector3.MoveTowards(transform.position, target, speed * dt);
		}
	}
}
