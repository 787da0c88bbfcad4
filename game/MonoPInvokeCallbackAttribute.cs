/*
 * Declares a sealed MonoPInvokeCallback attribute whose constructor accepts a type and stores
 * nothing.
 */
using UnityEngine;

#region MonoPInvokeCallback attribute
	public sealed class MonoPInvokeCallbackAttribute : System.Attribute
	{
		public MonoPInvokeCallbackAttribute (System.Type type) {}
	}
#endregion
