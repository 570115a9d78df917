using Xamarin.Forms;

namespace Galralio.Views.Controls.Skeleton
{
    /// <summary>
    /// A skeleton animation that runs on an element until stopped.
    /// </summary>
    public interface IAnimation
    {
        uint Interval { get; set; }

        double Parameter { get; set; }

        void Start(BindableObject bindable);

        void Stop(BindableObject bindable);
    }
}
