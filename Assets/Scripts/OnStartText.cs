/*
 * Types mytext into the TextMesh one character at a time. Start clears the text and waits
 * Startdelay, then Strconcact appends one character and re-invokes itself every letterspeed
 * seconds until i reaches the length.
 */
#region Using Directives
using UnityEngine;
#endregion
#region Class OnStartText
public class OnStartText : MonoBehaviour 
{
	public float Startdelay;
	public string mytext;
	char[] Mytextis;
	public float letterspeed=0.1f;
	int i;
	string str;
	#region Start
	void Start ()
	{
		GetComponent<TextMesh>().text="";
		Invoke("Startnow",Startdelay);
	}
	#endregion
	#region Startnow
	void Startnow()
	{
		Mytextis=mytext.ToCharArray();
		Invoke("Strconcact",letterspeed);
	}
	#endregion
	#region Strconcact
	void Strconcact()
	{
		if(i<mytext.Length)
		{
		str=str+Mytextis[i];
		GetComponent<TextMesh>().text=str;
		i++;
		Invoke("Strconcact",letterspeed);
	}
	}
	#endregion
}
#endregion
