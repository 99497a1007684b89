/*
 * Represents one lobby player, syncing ready flag, vehicle, name and ID through Photon. Each
 * instance owns a render texture and a hidden camera; when the vehicle changes, a coroutine spawns
 * that vehicle before the camera, nudges it until its collider is in view, renders one frame into
 * the texture and destroys it, and carImage exposes that texture. Static state tracks live
 * instances by user name and makes captures wait for one another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LobbyInfo : Photon.MonoBehaviour
{
    /// <summary>
    /// Is the player ready to start?
    /// </summary>
    public bool isReady;

    [SerializeField]
    private string mCurrentVehicle;
    /// <summary>
    /// Setting a new value runs Start first if needed, so the texture and camera exist before a
    /// capture; Start sets calledStart before assigning the vehicle itself, which stops this from
    /// re-entering it.
    /// </summary>
    public string currentVehicle { get { return this.mCurrentVehicle; } set { if (mCurrentVehicle != value) { mCurrentVehicle = value; if( !calledStart ) { Start(); } UpdateImage(); } } }

    private string mUserName;
    public string userName { get { return this.mUserName; } set { this.mUserName = value; } }

    public int playerID;
    public Material carImage;
    public GameObject cameraPrefab;
    RenderTexture rt;
    Camera renderCamera;

    int mScore;
    /// <summary>
    /// Negative scores are stored as 0, for example -5 becomes 0.
    /// </summary>
    public int score { get { return mScore; } set { if( value < 0 ) { mScore = 0; } else { mScore = value; } } }

    public static List<LobbyInfo> lobbiers = new List<LobbyInfo>();

    bool setUp;
    bool calledStart;
    public bool skipName;
    /// <summary>
    /// Static so captures across all instances wait for each other; cleared when a capture finishes
    /// or any instance is disabled.
    /// </summary>
    static bool cameraLock = false;

    /// <summary>
    /// True only when a LevelInfo exists and its current escaper ID equals this player's ID.
    /// </summary>
    public bool hasFlag()
    {
        if (LevelInfo.Instance != null)
        {
            return LevelInfo.Instance.currentEscaperID == playerID;
        }
        return false;
    }

    /// <summary>
    /// Guarded by calledStart so it runs once whether Unity calls it or the currentVehicle setter
    /// does; only the local, non-skipName instance takes its name, ID and vehicle from Photon and
    /// SaveData.
    /// </summary>
    void Start()
    {
        if (!calledStart)
        {
            calledStart = true;
            carImage = new Material(Shader.Find("TorriRo/Unlit/mobile"));
            rt = new RenderTexture(512, 512, 16, RenderTextureFormat.ARGB32);
            rt.antiAliasing = 2;
            rt.Create();
            carImage.SetTexture("_MainTex", rt);
            MakeCamera();
            if (photonView.isMine && !skipName)
            {
                userName = PhotonNetwork.playerName;
                playerID = PhotonNetwork.player.ID;
                currentVehicle = SaveData.CurrentCar;
                name = "My LobbyInfo";
            }
            lobbiers.Add(this);
        }
    }

    bool isMine;
    /// <summary>
    /// Subscribes at most once to car changes so the local vehicle follows the saved selection;
    /// OnDestroy unsubscribes.
    /// </summary>
    public void SetMine()
    {
        if (!isMine)
        {
            isMine = true;
            SaveData.CarChanged += UpdateCar;
        }
    }

    public bool IsMine()
    {
        return isMine;
    }

    void UpdateCar()
    {
        currentVehicle = SaveData.CurrentCar;
    }

    void MakeCamera()
    {
        if (renderCamera == null)
        {
            var cameraObject = Instantiate(cameraPrefab);
            renderCamera = cameraObject.GetComponent<Camera>();
            renderCamera.targetTexture = rt;
            renderCamera.gameObject.SetActive(false);
            renderCamera.transform.parent = transform;
        }
    }

    void OnDestroy()
    {
        lobbiers.Remove(this);
        if (isMine)
        {
            SaveData.CarChanged -= UpdateCar;
        }
        if (rt != null)
        {
            rt.Release();
            Destroy(rt);
            Destroy(carImage);
        }
    }

    void UpdateImage()
    {
        StartCoroutine(CaptureNewImage());
    }

    IEnumerator CaptureNewImage()
    {
        int lockCount = 0;
        // Waits up to 30 end-of-frame steps for another capture to finish, then takes the lock
        // regardless.
        while (cameraLock && lockCount < 30)
        {
            lockCount++;
            yield return new WaitForEndOfFrame();
        }
        cameraLock = true;
        MakeCamera();
        var vehiclePrefab = (GameObject)Resources.Load(currentVehicle);
        var instance = Instantiate(vehiclePrefab);
        var motor = instance.GetComponent<Motor>();
        motor.DisablePhysicsAndNetwork(false);
        SetLayerRecursively(instance, GameLayers.CHARACTER_SELECT_LAYER);
        instance.transform.parent = renderCamera.transform;
        instance.transform.localPosition = new Vector3(0, 0, 0);
        instance.transform.localRotation = Quaternion.Euler(5, -241, 0);
        renderCamera.gameObject.SetActive(true);

        int count = 0;
        // Moves the vehicle in camera-local steps of (-0.01, -0.12, 0.5) until all eight collider
        // corners are in view, at most 30 times, so the largest shift is (-0.3, -3.6, 15).
        while ( !IsInFrustum(renderCamera, motor ) && count < 30)
        {
            count++;
            instance.transform.localPosition +=new Vector3(-0.01f,-0.12f,0.5f);
        }

        motor.DisableCollider();  // Strange fix to put back vehicle origin..

        // Keeps the camera active until the end of the frame so it renders the vehicle into the
        // texture before it is hidden and the instance destroyed.
        yield return new WaitForEndOfFrame();

        cameraLock = false;

        renderCamera.gameObject.SetActive(false);
        Destroy(instance);
    }

    void OnDisable()
    {
        cameraLock = false;
    }

    /// <summary>
    /// Builds the eight corners of the motor's box collider in world space and requires every one
    /// to fall within 0..1 on the viewport's x and y.
    /// </summary>
    bool IsInFrustum(Camera cam, Motor motor)
    {
        float width = motor.boxCollider.size.x/2;
        float height = motor.boxCollider.size.y/2;
        float depth = motor.boxCollider.size.z /2;
        Vector3[] points = new Vector3[]
        {
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( -width, height, -depth)), //top left frontmost
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3(-width, -height, -depth)), // bottom left frontmost
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( width, height, -depth)), //top right frontmost
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( width, -height, -depth)), //bottom right frontmost

            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( -width, height, depth)), //top left back
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( -width, -height, depth)), // bottom left back
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( width, height, depth)), //top right back
            motor.transform.TransformPoint(motor.boxCollider.center + new Vector3( width, -height, depth)), //bottom right back
        };
        for (int i = 0; i < points.Length; i++)
        {
            Vector3 pos = cam.WorldToViewportPoint(points[i]);
            if (pos.x > 1f || pos.y > 1f || pos.x < 0f || pos.y < 0f)
            {
                return false;
            }
        }
        return true;
    }

    public static LobbyInfo GetLobbyer(string searchName)
    {
        for (int i = 0; i < lobbiers.Count; i++)
        {
            if (lobbiers[i].userName == searchName)
            {
                return lobbiers[i];
            }
        }
        return null;
    }

    void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    /// <summary>
    /// Values are read in the same order they are written; a received vehicle that differs from the
    /// current one triggers a new capture through the setter.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(isReady);
            stream.SendNext(currentVehicle);
            stream.SendNext(userName);
            stream.SendNext(playerID);
        }
        else
        {
            isReady = (bool)stream.ReceiveNext();
            currentVehicle = (string)stream.ReceiveNext();
            userName = (string)stream.ReceiveNext();
            playerID = (int)stream.ReceiveNext();
        }
    }
}
