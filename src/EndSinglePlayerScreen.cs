/*
 * Shows the results of a local round. MyEnable sorts the local players by score, writes up to four
 * result lines and credits coins for each place held by a non-AI player. It also starts a capture
 * of the winner's vehicle. That capture goes through UpdateImage and then the CaptureNewImage
 * coroutine, which builds a render texture, an offscreen camera and a material once through SetUp,
 * then places the vehicle prefab in front of that camera for one frame. The two buttons, wired in
 * MyStart, lead to character select or back to the start screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndSinglePlayerScreen : Menu {
    public tk2dUIItem carSelectBtn;

    public tk2dUIItem readyBtn;

    public tk2dTextMesh player1;

    public tk2dTextMesh player2;

    public tk2dTextMesh player3;

    public tk2dTextMesh player4;

    // IMAGE
    public Material carImage;

    public GameObject cameraPrefab;

    /// <summary>
    /// The offscreen camera draws into this texture, which is also the main texture of carImage, so
    /// renderMesh keeps showing the last captured frame after the camera is switched off.
    /// </summary>
    private RenderTexture rt;
    private Camera renderCamera;
    public MeshRenderer renderMesh;

    private bool setUp = false;

    #region MENU
    public override void MyStart() {
        readyBtn.OnClick += ReadyBtn_OnClick;
        carSelectBtn.OnClick += CarSelectBtn_OnClick;
    }

    private void SetUp() {
        if(!setUp) {
            setUp = true;

            carImage = new Material(Shader.Find("TorriRo/Unlit/mobile"));
            rt = new RenderTexture(512, 512, 16, RenderTextureFormat.ARGB32);
            rt.antiAliasing = 2;
            rt.Create();
            
            GameObject cameraO = Instantiate(cameraPrefab);
            renderCamera = cameraO.GetComponent<Camera>();
            renderCamera.targetTexture = rt;
            // Kept inactive so that the camera renders only during the single frame opened by
            // CaptureNewImage.
            renderCamera.gameObject.SetActive(false);
            renderCamera.transform.parent = transform;
            carImage.SetTexture("_MainTex", rt);
            renderMesh.material = carImage;
        }
    }

    private void UpdateImage(Motor winner) {
        StartCoroutine(CaptureNewImage(winner));
    }

    private IEnumerator CaptureNewImage(Motor winner) {
        SetUp();

        // The prefab is loaded by the winner's characterName, so a Resources asset with exactly
        // that name has to exist.
        GameObject vehiclePrefab = (GameObject)Resources.Load(winner.characterName);
        GameObject instance = Instantiate(vehiclePrefab);
        SetLayerRecursively(instance, GameLayers.CHARACTER_SELECT_LAYER);
        instance.transform.parent = renderCamera.transform;
        instance.transform.localPosition = new Vector3(0f, -3.5f, 11.5f);
        instance.transform.localRotation = Quaternion.Euler(5f, 241f, 0f);

        renderCamera.gameObject.SetActive(true);

        // Waiting to the end of the frame lets the camera draw the vehicle into rt once, before
        // the camera is disabled and the instance destroyed.
        yield return new WaitForEndOfFrame();

        renderCamera.gameObject.SetActive(false);
        Destroy(instance);
    }

    private void SetLayerRecursively(GameObject obj, int newLayer) {
        obj.layer = newLayer;

        foreach (Transform child in obj.transform) {
            SetLayerRecursively(child.gameObject, newLayer);
        }

    }

    private void CarSelectBtn_OnClick() {
        MenuManager.Instance.ShowCharacterSelectScreen();
    }

    private void ReadyBtn_OnClick() {
        MenuManager.Instance.ShowStartScreen();
        LevelInfo.ClearInstance();
    }

    public override void MyEnable() {
        SaveData.CompletedTutorial = true;

        List<Motor> players = LevelInfo.Instance.GetLocalPlayers();
        // Negating the comparison puts the highest score first, so scores 3, 9, 5 become 9, 5, 3.
        players.Sort((Motor x, Motor y) => -x.score.CompareTo(y.score));

        player1.text = string.Empty;
        player2.text = string.Empty;
        player3.text = string.Empty;
        player4.text = string.Empty;

        int myPlayerID = PhotonNetwork.player.ID;

        if(players.Count > 0) {
            UpdateImage(players[0]);
            player1.text = players[0].name + " - " + players[0].score;

            // A non-AI player in any place adds that place's prize to SaveData.Coins, and their
            // line is then replaced with "me".
            if(!players[0].IsAIControlled()) {
                SaveData.Coins += GameConstants.FIRST_PLACE_PRIZE;
                player1.text = "me";
            }
        }
        if(players.Count > 1) {
            player2.text = players[1].name + " - " + players[1].score;

            if(!players[1].IsAIControlled()) {
                SaveData.Coins += GameConstants.SECOND_PLACE_PRIZE;
                player2.text = "me";
            }
        }
        if(players.Count > 2) {
            player3.text = players[2].name + " - " + players[2].score;

            if(!players[2].IsAIControlled()) {
                SaveData.Coins += GameConstants.THIRD_PLACE_PRIZE;
                player3.text = "me";
            }
        }
        if(players.Count > 3) {
            player4.text = players[3].name + " - " + players[3].score;

            if(!players[3].IsAIControlled()) {
                SaveData.Coins += GameConstants.FOURTH_PLACE_PRIZE;
                player4.text = "me";
            }
        }
    }
    #endregion
}
