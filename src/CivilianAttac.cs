/*
 * On an Enemy-tagged trigger hit, plays a hurt animation and blood particles, moves the civilian
 * forward for three seconds, then stops it and restarts every Enemy-tagged object's walk.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CivilianAttac : MonoBehaviour
{

	private Animator anim;
	private bool IsRun = false;
	/// <summary>
	/// Cleared when the first run ends, so later hits replay the hurt effects but never move the
	/// civilian again.
	/// </summary>
	private bool CanRun = true;
	void Start()
	{
		anim = GetComponentInChildren<Animator>();
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag("Enemy"))
		{
			anim.SetBool("hurt", true);
			transform.Find("WhiteBlood").GetComponent<ParticleSystem>().Play();
            IsRun = true;
			StartCoroutine(StopCvilianRun());
		}
	}

   

    void Update()
	{
		if (IsRun&&CanRun)
		{
			// Moves 4 units per second along local z.
			transform.Translate(0, 0, 4 * Time.deltaTime);
			anim.SetBool("IsRun", true);
		}
	}

	IEnumerator StopCvilianRun()
	{
		yield return new WaitForSeconds(3);
		IsRun = false;
		anim.SetBool("hurt", false);
		anim.SetBool("IsRun", false);
		GameObject[] AllEnemy = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (var item in AllEnemy)
		{
			item.gameObject.GetComponent<Zoombie>().isZoombieReached = false;
			item.gameObject.GetComponent<Zoombie>().zoombieState = 0;
			item.gameObject.GetComponent<Zoombie>().StartWalk();
		}
		CanRun = false;
	}
}
