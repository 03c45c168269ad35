namespace AnimationOrTween
{
    public enum EnableCondition
    {
        /// <summary>
        /// The values are explicit, so serialized settings stay valid if members are reordered.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
