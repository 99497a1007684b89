/*
 * Editor ratings manager that only logs rate and share requests, and rating still runs the base
 * behaviour afterwards.
 */
using UnityEngine;

public class AVRatingsManagerEditor : AVRatingsManager
{
	protected override void OnStart()
	{
		base.OnStart();
	}


	public override void OpenStoreToRate()
	{
		Debug.Log("Asking to rate");
		base.OpenStoreToRate();
	}

	public override void Share(string subject, string contents)
	{
		Debug.Log( "Asking to Share" );
	}
}
