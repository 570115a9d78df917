// Stand-in for Android.OS.Looper and Handler: the app's main loop, one thread that runs posted
// work in order of due time, with a SynchronizationContext that posts back onto it.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed partial class Looper : Java.Lang.Object
	{
		static readonly object mainGate = new object();
		static Looper main;
		[ThreadStatic] static Looper current;

		readonly object gate = new object();
		readonly SortedDictionary<(long due, long seq), (Action action, object token)> queue = new SortedDictionary<(long, long), (Action, object)>();
		long seq;
		bool quit;

		Looper() { }

		public Thread Thread { get; private set; }

		/// <summary>
		/// Starts its own background thread on first use; Android's main looper runs on the app's
		/// main thread.
		/// </summary>
		public static Looper MainLooper
		{
			get {
				lock (mainGate) {
					if (main == null) {
						main = new Looper();
						main.Thread = new Thread(main.Loop) { IsBackground = true, Name = "main" };
						main.Thread.Start();
					}
					return main;
				}
			}
		}

		public static Looper MyLooper() => current;

		public bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

		internal static long Now => Environment.TickCount64;

		internal void Enqueue(Action action, long delayMillis, object token)
		{
			lock (gate) {
				if (quit)
					return;
				queue.Add((Now + Math.Max(0, delayMillis), ++seq), (action, token));
				Monitor.PulseAll(gate);
			}
		}

		internal void RemoveAll(object token)
		{
			lock (gate) {
				var keys = new List<(long, long)>();
				foreach (var entry in queue)
					if (token == null || Equals(entry.Value.token, token))
						keys.Add(entry.Key);
				foreach (var key in keys)
					queue.Remove(key);
			}
		}

		public void Quit()
		{
			lock (gate) {
				quit = true;
				queue.Clear();
				Monitor.PulseAll(gate);
			}
		}

		void Loop()
		{
			current = this;
			SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
			while (true) {
				Action next = null;
				lock (gate) {
					while (next == null) {
						if (quit)
							return;
						if (queue.Count == 0) {
							Monitor.Wait(gate);
							continue;
						}
						using var first = queue.GetEnumerator();
						first.MoveNext();
						var wait = first.Current.Key.due - Now;
						if (wait > 0) {
							Monitor.Wait(gate, (int)Math.Min(wait, int.MaxValue));
							continue;
						}
						next = first.Current.Value.action;
						queue.Remove(first.Current.Key);
					}
				}
				try {
					next();
				} catch (Exception e) {
					// Logs the exception and keeps looping, while an uncaught exception on
					// Android's main thread ends the app.
					Console.Error.WriteLine("E/AndroidRuntime: FATAL EXCEPTION: main");
					Console.Error.WriteLine(e);
				}
			}
		}

		sealed class LooperSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;

			public LooperSynchronizationContext(Looper looper) { this.looper = looper; }

			public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0, null);

			public override void Send(SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) {
					d(state);
					return;
				}
				using var done = new ManualResetEventSlim();
				Exception error = null;
				looper.Enqueue(() => {
					try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); }
				}, 0, null);
				done.Wait();
				if (error != null)
					throw error;
			}

			public override SynchronizationContext CreateCopy() => this;
		}
	}

	[Register("android/os/Handler", DoNotGenerateAcw = true)]
	public partial class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler(Looper looper) { this.looper = looper ?? throw new ArgumentNullException(nameof(looper)); }

		public Looper Looper => looper;

		public bool Post(Action action)
		{
			looper.Enqueue(action, 0, this);
			return true;
		}

		public bool PostDelayed(Action action, long delayMillis)
		{
			looper.Enqueue(action, delayMillis, this);
			return true;
		}

		/// <summary>
		/// Ignores the token and removes all of this handler's callbacks; Android removes only
		/// those with that token unless it is null.
		/// </summary>
		public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.RemoveAll(this);
	}
}
