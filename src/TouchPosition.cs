/// <summary>
/// Touch position for the current event. The values are explicit, so any code that stores
/// these as ints or casts them relies on 0–8.
/// </summary>

public enum TouchPosition
{
	Top = 0,
	Middle = 1,
	Bottom = 2,
	TopLeft = 3,
	TopRight = 4,
	MiddleLeft = 5,
	MiddleRight = 6,
	BottomLeft = 7,
	BottomRight = 8,
};
