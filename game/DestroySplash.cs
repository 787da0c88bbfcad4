/*
 * Destroys its game object about `no` seconds after it starts updating, by having each Update
 * start a timed coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
[System.Serializable]
public partial class DestroySplash : MonoBehaviour
{
	public int no;
	public DestroySplash()
	{
		no = 2;
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		// A new coroutine starts every frame, so the earliest one, from the first Update, decides
		// when the object is destroyed.
		StartCoroutine(Destroy());
	}
	public virtual IEnumerator  Destroy()
	{
		// Waits `no` seconds before removing the object.
		yield return new WaitForSeconds(no);
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void  Main()
	{
	}
}
