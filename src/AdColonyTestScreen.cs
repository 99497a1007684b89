/*
 * AdColony test screen. Init subscribes to the manager's video-watched event, after which a button
 * shows video zero, and the label reports the latest result.
 */
using UnityEngine;

public class AdColonyTestScreen : BaseTestScreen
{
	private bool setUp;
	private string lastResult = "not setup";

	public override BaseTestScreen OnDrawScreen ()
	{
		BeginButtonLayoutArea();
		LayoutLabel("ADCOLONY");

		if( LayoutButton("Main Menu"))
		{
			return AVTestSuite.GetScreen<MainTestScreen>();
		}

		if( !setUp )
		{
			if( LayoutButton("Init"))
			{
				lastResult = "Setup complete";
				setUp = true;
				// The Init button is hidden once setUp is true, so VideoShown is attached only
				// once per screen instance.
				AVAdColonyManager.Instance.OnVideoWatched += VideoShown;
			}
		}
		else
		{
			if(LayoutButton("Show Video"))
			{
				AVAdColonyManager.Instance.ShowVideo(0);
			}
		}
		LayoutLabel(lastResult);
		EndButtonLayoutArea();
		return null;
	}

	void VideoShown( string zone )
	{
		Debug.Log("Video shown");
		lastResult = "Video Shown at "  + System.DateTime.Now.ToLongTimeString() + "";
	}
}
