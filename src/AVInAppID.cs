/*
 * One purchasable item: its reference Name, its ID in each store, how it is shown, its Price as
 * the store reports it, and what OnBought does once the purchase has gone through.
 */
public class AVInAppID
{
	public string Name;

	public string AndroidID;

	public string iOSID;

	public string AmazonID;

	public string Display;

	public bool Managed;

	public string Price;

	public int AmountBought;

	public InAppBoughtFunction OnBought;
}
