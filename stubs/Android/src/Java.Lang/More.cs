// Stand-in for the rest of Java.Lang (ICharSequence, IRunnable, Thread), Java.Lang.Reflect,
// Java.IO.File and Java.Interop.ExportAttribute of Mono.Android, as the app calls them.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
	public interface ICharSequence : IJavaObject, IEnumerable<char>
	{
		char CharAt(int index);
		int Length();
		ICharSequence SubSequenceFormatted(int start, int end);
		string ToString();
	}

	public interface IRunnable : IJavaObject
	{
		void Run();
	}

	public sealed partial class Runnable : Object, IRunnable
	{
		readonly Action action;
		public Runnable(Action action) { this.action = action; }
		public void Run() => action();
	}
}

namespace Java.Lang.Reflect
{
	public sealed partial class Field : Java.Lang.Object
	{
		/// <summary>
		/// A plain flag in this stub; the real property calls setAccessible on the Java field.
		/// </summary>
		public bool Accessible { get; set; }
	}
}

namespace Java.IO
{
	[Register("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object
	{
		public File(string pathname) { AbsolutePath = System.IO.Path.GetFullPath(pathname); }
		public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child)) { }
		public File(string parent, string child) : this(System.IO.Path.Combine(parent, child)) { }

		public string AbsolutePath { get; }
		/// <summary>
		/// Java's getPath returns the path as given; this stub always returns the absolute path.
		/// </summary>
		public string Path => AbsolutePath;
		public string Name => System.IO.Path.GetFileName(AbsolutePath);
		public File ParentFile => new File(System.IO.Path.GetDirectoryName(AbsolutePath));
		public bool Exists() => System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);
		public bool IsDirectory => System.IO.Directory.Exists(AbsolutePath);
		public long Length() => System.IO.File.Exists(AbsolutePath) ? new System.IO.FileInfo(AbsolutePath).Length : 0;
		/// <summary>
		/// Always true in this stub; Java's mkdirs returns false when nothing was created.
		/// </summary>
		public bool Mkdirs() { System.IO.Directory.CreateDirectory(AbsolutePath); return true; }

		/// <summary>
		/// Removes a directory with its contents; Java's delete fails on a directory that is not
		/// empty.
		/// </summary>
		public bool Delete()
		{
			if (System.IO.File.Exists(AbsolutePath)) {
				System.IO.File.Delete(AbsolutePath);
				return true;
			}
			if (System.IO.Directory.Exists(AbsolutePath)) {
				System.IO.Directory.Delete(AbsolutePath, true);
				return true;
			}
			return false;
		}

		public override string ToString() => AbsolutePath;
	}
}

namespace Java.Interop
{
	/// <summary>Exposes a managed method to Java (here: to JavaScript in a WebView, by name).</summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed partial class ExportAttribute : Attribute
	{
		public ExportAttribute() { }
		public ExportAttribute(string name) { Name = name; }
		public string Name { get; }
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed partial class GeneratedEnumAttribute : Attribute { }

	public static partial class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
}

namespace Android
{
	/// <summary>The framework's own resource ids (android.R), as the app names them.</summary>
	public sealed partial class Resource
	{
		public sealed partial class Attribute
		{
			public const int ColorAccent = 16843829;
			public const int StateChecked = 16842912;
			public const int StateEnabled = 16842910;
			public const int StatePressed = 16842919;
			public const int StateFocused = 16842908;
			public const int SelectableItemBackground = 16843534;
		}

		public sealed partial class Id
		{
			public const int Content = 16908290;
		}
	}
}
