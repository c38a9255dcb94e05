// Stand-in for Unity's UnityEngine.HideInInspectorAttribute: hides a field in the editor; no effect here.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspectorAttribute : Attribute
	{
	}
}
