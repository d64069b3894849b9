// Stand-in for Unity's networking in a one-player run: RPCs to All reach the view's own object, no peer answers the others.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }

	public class RPCAttribute : Attribute { }

	public struct NetworkViewID
	{
		public int id;
	}

	public struct NetworkMessageInfo
	{
		public double timestamp;
	}

	public class NetworkView : Behaviour
	{
		public bool isMine = true;
		public NetworkViewID viewID;

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (mode != RPCMode.All && mode != RPCMode.AllBuffered)
				return;
			foreach (Component c in gameObject.components.ToArray())
			{
				System.Reflection.MethodInfo m = c.GetType().GetMethod(name);
				if (m != null && m.IsDefined(typeof(RPCAttribute), false))
					m.Invoke(c, args);
			}
		}
	}

	// Writes ints in order while isWriting; reads them back in the same order once it is not.
	public class BitStream
	{
		public bool isWriting = true;
		List<int> values = new List<int>();
		int next;

		public void Serialize(ref int value)
		{
			if (isWriting)
				values.Add(value);
			else
				value = values[next++];
		}
	}
}
