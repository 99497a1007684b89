/*
 * Web ratings manager that inherits all its behaviour unchanged from AVRatingsManager.
 */
using UnityEngine;

public class AVRatingsManagerWeb : AVRatingsManager {
	
}
