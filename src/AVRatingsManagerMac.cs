/*
 * Mac ratings manager that adds nothing beyond the AVRatingsManager base behaviour.
 */
using UnityEngine;

public class AVRatingsManagerMac : AVRatingsManager
{
	protected override void OnStart()
	{
		base.OnStart();
    }
    
    public override void OpenStoreToRate()
    {
        base.OpenStoreToRate();
    }
}
