namespace Galralio.Views.Controls.Skeleton
{
    /// <summary>
    /// Skeleton animations DefaultAnimationExtension can make.
    /// </summary>
    public enum AnimationTypes
    {
        None,
        Fade
    }
}
