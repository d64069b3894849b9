// Stand-in for the UnityScript runtime's JS Array, which the converted scripts use.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public System.Array ToBuiltin(Type type) { return ToArray(type); }
	}
}
