/*
 * Drives a physics vehicle by torque: the Checkforthis instance clears the static Isstop after
 * Timetostart seconds, so every Vehicle's LateUpdate pushes forward until Isstop is set again,
 * then brakes. Trigger names set Status, which Checkstatus turns into a fail or completed screen.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour {
	public bool Checkforthis;
	public static bool Isstop = true;
	public static Vehicle Mee;
	private string Status;
	public float Timetostart = 5.0f;
	public float Power = 5000;

	private void Start () {
		if(Checkforthis)
		{
			Mee = this;
			Isstop = true;
			Invoke("Timetostartfunc",Timetostart);
		}
	}
	
	// Set to move after the start delay
	private void Timetostartfunc()
	{
		Isstop = false;
	}
	private void LateUpdate()
	{
		if(!Isstop)
		{
			if(!Player.Mee.Followbulletsetup.gameObject.activeSelf)
			{
				// Scaled by deltaTime so the push per second stays steady: at Power 5000 and 60
				// fps, 5000 * 60 * 0.0167 gives about 5000 per frame.
				GetComponent<Rigidbody>().AddRelativeTorque(Power * 60* Time.deltaTime,0,0);
				GetComponent<Rigidbody>().drag = 0;
			}
			else
			{
				GetComponent<Rigidbody>().AddRelativeTorque(10,0,0);
				GetComponent<Rigidbody>().drag = 100;
			}
		}
		else
		{
			if(GetComponent<Rigidbody>().velocity.magnitude > 1)
			{
				// Brakes with reverse torque above speed 1; between 0.5 and 1, drag 50 is set
				// instead, and below 0.5 nothing changes.
				GetComponent<Rigidbody>().AddRelativeTorque(-Power ,0,0);
			}
			else
			{
				if(GetComponent<Rigidbody>().velocity.magnitude > 0.5f)
				{
					if(GetComponent<Rigidbody>().velocity.magnitude<1)
					{
						GetComponent<Rigidbody>().drag = 50;
					}
				}
			}
		}
	}

	void OnTriggerEnter (Collider col){
		if(Checkforthis)
		{
			if(col.transform.name == "Vanfall")
			{
				Status = "Vanfall";
				print("Level Cleared");
				Checkstatus();
			}
			if(col.transform.name == "Vanreached")
			{
				Status = "Vanreached";
				Checkstatus();
				print("Level failed");
			}
			if(col.transform.name == "Vanstay")
			{
				Status = "Vanstay";
			}
			if(col.transform.name == "Vansafe")
			{
				Status = "Vansafe";
			}
			print("Status "+Status);
		}
	}
	public void Checkstatus()
	{
		if(Checkforthis)
		{
			// Any other Status, including Vansafe, Vanfall or none set yet, gives the completed
			// screen.
			if(Status == "Vanreached" || Status=="Vanstay")
			{
				print("Level failed");
				UIcontrol.Mee.Showlevelfail();
			}
			else
			{
				UIcontrol.Mee.Showlevelcompleted();
				print("Level Cleared");
			}
			print("Exists");
		}
	}
}
