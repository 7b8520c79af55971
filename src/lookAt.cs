/*
 * Each frame turns this object to face one entry of enemy, chosen by the MadLevel argument string
 * and, for L3 and L6, by the counter s. s starts at 0 in Start and is advanced through target.
 */
using UnityEngine;
using MadLevelManager;
public class lookAt : MonoBehaviour {

	public Transform[] enemy;
	public int s;
	void Start()                 //start funtion will execute first     
	{
		s = 0;
	}

	/// <summary>
	/// Adds t rather than setting it, so two calls with 1 give s = 2, which L6 maps to enemy[1].
	/// </summary>
	public void target(int t){
		s = s + t;
	}

	void Update()                   //it will executes after each frame
	{
		// An argument matching none of these leaves the rotation as it was in the last frame.
		if (MadLevelManager.MadLevel.arguments == "L1")
		{
			transform.LookAt(enemy[0]);
		}	
		if (MadLevelManager.MadLevel.arguments == "L2")
		{
			transform.LookAt(enemy[1]);
		}
		// Once s reaches 1, the aim moves from enemy[3] to enemy[2]; any other value of s keeps
		// the last aim.
		if (MadLevelManager.MadLevel.arguments == "L3")
		{
			if(s==0){
				transform.LookAt (enemy[3]);
			}
			if(s==1){
				transform.LookAt (enemy[2]);
			}
		} 
		if (MadLevelManager.MadLevel.arguments == "L4")
		{
			transform.LookAt(enemy[1]);
		}
		if (MadLevelManager.MadLevel.arguments == "L5")
		{
			transform.LookAt(enemy[0]);
		}
		// L6 needs at least six entries in enemy, since s = 1 selects enemy[5].
		if (MadLevelManager.MadLevel.arguments == "L6")
		{
			if(s==0){
				transform.LookAt(enemy[4]);
			}
			if(s==1){
				transform.LookAt(enemy[5]);
			}
			if(s==2){
				transform.LookAt(enemy[1]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "L7")
		{
			transform.LookAt(enemy[0]);
		}
		if (MadLevelManager.MadLevel.arguments == "L8")
		{
			transform.LookAt(enemy[1]);
		}

		if (MadLevelManager.MadLevel.arguments == "L4")
		{
			transform.LookAt(enemy[1]);
		}
		if (MadLevelManager.MadLevel.arguments == "L5")
		{
			transform.LookAt(enemy[0]);
		}
	}
}
