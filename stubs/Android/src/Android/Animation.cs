// Stand-in for Android.Animation and Android.Views.Animations of Mono.Android: an animation
// sets its end values on the main loop (no frames), then reports its end.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.OS;

namespace Android.Animation
{
	public abstract partial class Animator : Java.Lang.Object
	{
		public event EventHandler AnimationStart;
		public event EventHandler AnimationEnd;
		public long Duration { get; protected set; }
		public bool IsRunning { get; protected set; }

		public virtual Animator SetDuration(long duration) { Duration = duration; return this; }
		public virtual void Start()
		{
			IsRunning = true;
			AnimationStart?.Invoke(this, EventArgs.Empty);
			new Handler(Looper.MainLooper).Post(() => {
				if (!IsRunning)
					return;
				Apply();
				IsRunning = false;
				AnimationEnd?.Invoke(this, EventArgs.Empty);
			});
		}

		/// <summary>
		/// Cancel only clears IsRunning here and raises no AnimationEnd, so a posted Start step is
		/// skipped; Android reports the cancel and then the end.
		/// </summary>
		public virtual void Cancel() => IsRunning = false;
		public virtual void End()
		{
			if (!IsRunning)
				return;
			Apply();
			IsRunning = false;
			AnimationEnd?.Invoke(this, EventArgs.Empty);
		}

		protected abstract void Apply();
	}

	public partial class ValueAnimator : Animator
	{
		protected float[] values = new float[0];
		public event EventHandler<AnimatorUpdateEventArgs> Update;
		public Java.Lang.Object AnimatedValue { get; private set; }
		public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values };
		public new ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
		/// <summary>
		/// The interpolator is ignored in this stub; on Android it shapes the timing between the
		/// start and end values.
		/// </summary>
		public void SetInterpolator(ITimeInterpolator value) { }

		protected override void Apply()
		{
			if (values.Length == 0)
				return;
			AnimatedValue = new Java.Lang.Float(values[values.Length - 1]);
			Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
		}

		public partial class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
			public ValueAnimator Animation { get; }
		}
	}

	public sealed partial class ObjectAnimator : ValueAnimator
	{
		Java.Lang.Object target;
		string propertyName;

		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) =>
			new ObjectAnimator { target = target, propertyName = propertyName, values = values };

		protected override void Apply()
		{
			base.Apply();
			if (values.Length == 0 || target == null)
				return;
			var property = target.GetType().GetProperty(char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1), BindingFlags.Public | BindingFlags.Instance);
			if (property != null && property.CanWrite && property.PropertyType == typeof(float))
				property.SetValue(target, values[values.Length - 1]);
		}
	}

	public sealed partial class AnimatorSet : Animator
	{
		readonly List<Animator> animators = new List<Animator>();

		public void PlayTogether(params Animator[] items) => animators.AddRange(items);
		/// <summary>
		/// Same as PlayTogether in this stub; Android starts each item only after the one before it
		/// ends.
		/// </summary>
		public void PlaySequentially(params Animator[] items) => animators.AddRange(items);
		public new AnimatorSet SetDuration(long duration) { Duration = duration; return this; }
		public void SetInterpolator(ITimeInterpolator value) { }

		protected override void Apply()
		{
			foreach (var animator in animators) {
				animator.Start();
				animator.End();
			}
		}
	}

	public interface ITimeInterpolator : Android.Runtime.IJavaObject { }
}

namespace Android.Views.Animations
{
	public partial class DecelerateInterpolator : Java.Lang.Object, Android.Animation.ITimeInterpolator { }
	public partial class LinearInterpolator : Java.Lang.Object, Android.Animation.ITimeInterpolator { }
}

namespace Java.Lang
{
	public sealed partial class Float : Number
	{
		public Float(float value) : base(Java.Interop.JavaVm.Ref(value), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }
		public static explicit operator float(Float value) => value.FloatValue();
	}
}
