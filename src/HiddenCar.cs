/*
 * Unlock popup for hidden cars. CheckIfUnlocked finds the first still-locked car whose conditions
 * are met, saves the unlock, opens the panel and shows a spinning model of that car. OK makes the
 * car current, and either button closes the panel. At most one car is revealed per check.
 */
using UnityEngine;

public class HiddenCarUnlockPanel : MonoBehaviour {
	
	[System.Serializable]
	public class HiddenCar
	{
		public Motor prefab;
		public Motor[] requiredCars;
		public int requiredWins;
		public Motor requiredVehicleWin;
		public int requiredVehicleWinCount = 1;
		
		/// <summary>
		/// Every condition must hold: each required car unlocked, total wins at least requiredWins,
		/// and, when requiredVehicleWin is set, at least requiredVehicleWinCount wins with that
		/// car. Each true result also adds one step to the secret-vehicle achievement.
		/// </summary>
		public bool ShouldBeUnlocked ()
		{
			if (requiredCars.Length > 0)
			{
				for (int i = 0; i < requiredCars.Length; i++)
				{
					if (!SaveData.CharacterUnlocked(requiredCars[i].purchaseReferenceName))
					{
						return false;
					}
				}
			}
			
			if (SaveData.Wins < requiredWins)
			{
				return false;
			}
			
			if (requiredVehicleWin != null && SaveData.WinsWithCar(requiredVehicleWin.prefabName) < requiredVehicleWinCount)
			{
				return false;
			}
			
			AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.UnlockSecretVehicles, 1);
			
			return true;
		}
	}
	
	public CharacterSelectScreen characterSelectScreen;
	public Camera carCamera;
	
	private GameObject displayCar;
	
	private string currentCar;
	public tk2dUIItem closeBtn;
	public tk2dUIItem okBtn;
	public tk2dTextMesh carNameTxt;
	
	public HiddenCar[] hiddenCars;
	
	public void CheckIfUnlocked()
	{
		for	(int i= 0; i < hiddenCars.Length; i++)
		{
			if (!SaveData.CharacterUnlocked(hiddenCars[i].prefab.purchaseReferenceName) && hiddenCars[i].ShouldBeUnlocked())
			{
				DisplayWith(hiddenCars[i]);
				
				return;
			} 
		}
	}
	
	void DisplayWith (HiddenCar car)
	{	
		gameObject.SetActive(true);
		DisplayCar(car);
		SaveData.UnlockCar(car.prefab.purchaseReferenceName);
	}
	
	
	/// <summary>
	/// Clears the camera's children, then parents a new instance in front of the camera. The
	/// instance and all its children move to the character-select layer, and its physics and
	/// network are switched off.
	/// </summary>
	void DisplayCar(HiddenCar car)
	{
		foreach (Transform t in carCamera.transform)
		{
			Destroy (t.gameObject);
		}
		displayCar = null;
		
		currentCar = car.prefab.prefabName;
		displayCar = Instantiate(car.prefab.gameObject);
		
		displayCar.transform.parent = carCamera.transform;
		displayCar.transform.localPosition = new Vector3(0, -2.2f, 15);
		displayCar.transform.localRotation = Quaternion.Euler(5, 126, 0);
		Motor m = displayCar.GetComponent<Motor>();
		
		SetLayerRecursively(displayCar, GameLayers.CHARACTER_SELECT_LAYER);
		
		m.DisablePhysicsAndNetwork(true);
		
		carNameTxt.text = car.prefab.characterName;
	}
	
	private void SetLayerRecursively(GameObject go, int newLayer)
	{
		go.layer = newLayer;
		foreach (Transform childTransform in go.transform)
		{
			SetLayerRecursively(childTransform.gameObject, newLayer);
		}
	}
	
	void Start()
	{
		okBtn.OnClick += OkBtn_OnClick;
		closeBtn.OnClick += CloseBtn_OnClick;
	}
	
	void CloseBtn_OnClick ()
	{
		gameObject.SetActive(false);
	}
	
	void OkBtn_OnClick ()
	{
		SaveData.CurrentCar = currentCar;
		
		gameObject.SetActive(false);
	}
	
	void Update()
	{
		// Spins the shown car at 90 degrees per second about its local y axis.
		if (displayCar != null)
		{
			displayCar.transform.localRotation = Quaternion.Euler(displayCar.transform.localEulerAngles.x,
			displayCar.transform.localEulerAngles.y + Time.deltaTime * 90, displayCar.transform.localEulerAngles.z);
		}
	}
}
