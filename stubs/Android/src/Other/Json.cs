// Stand-in for Org.Json.JSONObject of Mono.Android: a JSON object kept as its text.
using System;
using Android.Runtime;

namespace Org.Json
{
	[Register("org/json/JSONObject", DoNotGenerateAcw = true)]
	public partial class JSONObject : Java.Lang.Object
	{
		readonly string json;
		public JSONObject() : this("{}") { }
		public JSONObject(string json) { this.json = json; }
		protected JSONObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public override string ToString() => json ?? base.ToString();
	}
}
