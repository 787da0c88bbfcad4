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
		// Sets the default delay before removal to two seconds.
		no = ((int)(2));
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		StartCoroutine(Destroy());
	}
	public virtual IEnumerator  Destroy()
	{
		// Waits `no` seconds, converted to float, before removing the object.
		yield return new WaitForSeconds(((float)(no)));
		// Removes the whole game object this component is attached to.
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void  Main()
	{
	}
}
