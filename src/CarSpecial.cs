/*
 * Base class for car abilities; each subclass starts its own effect in TriggerSpecial.
 */
using UnityEngine;

public abstract class CarSpecial : MonoBehaviour {

	public abstract void TriggerSpecial();
}
