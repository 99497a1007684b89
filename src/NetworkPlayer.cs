/*
 * Keeps each car consistent across clients. The owning copy, or every copy when offline or in the
 * tutorial, runs physics itself and writes its state to the Photon stream. Other copies read that
 * state, push the target ahead by the measured latency and let the Alive coroutine steer their
 * rigidbody toward it. Collisions and triggers report flag captures to LevelInfo, and each copy
 * registers with the game controller in Start and unregisters in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class NetworkPlayer : Photon.MonoBehaviour
{
    [SerializeField]
    Vector3 position;
    [SerializeField]
    Quaternion rotation;
    public Rigidbody rBody;
    Vector3 velocity = Vector3.zero;
    Vector3 angularVelocity = Vector3.zero;
    public Transform[] turningWheels;
    public Motor motor;
    private bool isSetup;
    bool isAlive = true;
    Vector3 sPosition;
    bool isMine;
    float correctRotationTime = 0;

    // Use this for initialization
    void Start()
    {
        MenuManager.Instance.gameController.AddNetworkPlayer(this);
        // A copy runs its own physics when it owns the view, when there is no Photon connection,
        // or in the tutorial. Only then are the Motor, gravity and wheel colliders switched on;
        // other copies are moved by Alive.
        if (photonView.isMine || !NetworkManager.Instance.IsPlayingMultiplayer() || GameData.InTutorial)
        {
            isMine = true;
            GetComponent<Motor>().enabled = true;
            GetComponent<Rigidbody>().useGravity = true;
            WheelCollider[] wheels = GetComponentsInChildren<WheelCollider>();
            foreach (WheelCollider col in wheels)
            {
                col.enabled = true;
            }
        }
        else
        {
            isMine = false;
            StartCoroutine(Alive());
        }
        motor.MyStart();
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Reads must mirror writes in type and order, and both ends need the same number of
        // turning wheels, or every later value is read as the wrong field.
        if (stream.isWriting)
        {
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);
            stream.SendNext(PhotonNetwork.GetPing());
            stream.SendNext(rigidbody.velocity);
            stream.SendNext(rigidbody.angularVelocity);
            stream.SendNext(motor.GetMyID());
            stream.SendNext(motor.specialsPlayed);
            for (int i = 0; i < turningWheels.Length; i++)
            {
                stream.SendNext(turningWheels[i].transform.localRotation);
            }
        }
        else
        {
            sPosition = transform.position;
            position = (Vector3)stream.ReceiveNext();
            rotation = (Quaternion)stream.ReceiveNext();
            int pingTime = (int)stream.ReceiveNext();
            velocity = (Vector3)stream.ReceiveNext();
            angularVelocity = (Vector3)stream.ReceiveNext();
            motor.SetID((int)stream.ReceiveNext());
            motor.specialsReceived = (int)stream.ReceiveNext();
            // Extrapolates by both pings times 1.5. At 10 units/s with pings of 80 and 120 ms, the
            // target moves 10 * 0.2 * 1.5 = 3 units ahead.
            position += velocity * ((PhotonNetwork.GetPing() + pingTime)/1000f) * 1.5f;
            for (int i = 0; i < turningWheels.Length; i++)
            {
                turningWheels[i].transform.localRotation = (Quaternion)stream.ReceiveNext();
            }
            // The first packet snaps the car into place, so Alive starts from a matching pose.
            if (!isSetup)
            {
                transform.position = position;
                transform.rotation = rotation;
                isSetup = true;
            }
        }
    }

    public bool IsMine()
    {
        return isMine;
    }

    public bool IsAI()
    {
        return motor.IsAIControlled();
    }

    public int GetOwnerID()
    {
        return motor.GetMyID();
    }

    public void AlertCollision(Collision c, AudioSource audioSource)
    {
        if (c.collider.gameObject.layer == GameLayers.PLAYER_LAYER)
        {
            if (IsMine() || IsAI())
            {
                NetworkPlayer player = c.collider.gameObject.GetComponent<NetworkPlayer>();
                if (player != null)
                {
                    int ownerID = player.GetOwnerID();
                    // Only a local or AI car reports a capture, so the report comes from one
                    // client. Hitting the current escaper's car hands the flag from that escaper
                    // to this car's owner.
                    if (ownerID != motor.GetMyID() && LevelInfo.Instance != null && ownerID == LevelInfo.Instance.currentEscaperID)
                    {
                        LevelInfo.Instance.AlertTookFlag(LevelInfo.Instance.currentEscaperID, GetOwnerID());
                    }
                }
            }
            // The bump sound plays on every copy for any contact with a player-layer car.
            if (c.collider.gameObject.layer == GameLayers.PLAYER_LAYER)
            {
                MyAudioManager.Instance.PlayRandomClip(MyAudioManager.Instance.carBumps, audioSource);
            }
        }
    }

    public void AlertTrigger(Collider c)
    {

        if (IsMine() || IsAI())
        {
            if(c.gameObject.layer == GameLayers.FLAG_LAYER)
            {
                LevelInfo.Instance.AlertTookFlag(LevelInfo.Instance.currentEscaperID, GetOwnerID());
            }
        }
    }

    [PunRPC]
    public void AlertNetworkCollision()
    {
        
    }

    public void CheckToDestroyStuff()
    {
        Vector3 center = transform.position + transform.forward * 2;
        // Props within 3 units of a point 2 units ahead are hit; every collider in the prop mask
        // must carry a PropPiece.
        Collider[] cols = Physics.OverlapSphere(center, 3, GameLayers.PropCollisionMask);
        for(int i = 0; i < cols.Length; i++)
        {
            PropPiece pPiece = cols[i].gameObject.GetComponent<PropPiece>();
            pPiece.Attack(true);
        }
    }

    void OnDestroy()
    {
        MenuManager.Instance.gameController.RemoveNetworkPlayer(this);
    }

    IEnumerator Alive()
    {

        // isAlive is never cleared here, so the loop runs until the object is destroyed.
        while (isAlive)
        {
            if (isSetup)
            {
                // Between packets, the target keeps moving at the last received velocity.
                position += velocity * Time.deltaTime;
                Vector3 offset = position - transform.position;
                Quaternion rotOffset = Quaternion.FromToRotation(rotation.eulerAngles, transform.eulerAngles);
                // Beyond 25 units the car teleports. Nearer, its velocity is set to ten times the
                // gap, so a 0.5 unit lag gives 5 units/s toward the target.
                if (offset.magnitude > 25)
                {
                    transform.position = position;
                    transform.rotation = rotation;
                }
                else
                {
                    rigidbody.velocity = offset * 10;
                    rigidbody.angularVelocity = angularVelocity;
                    correctRotationTime += Time.deltaTime;
                    // Rotation is corrected only after 2 seconds of steering. Until 2.5 seconds, a
                    // close match snaps and resets the timer, and a far one lerps 30% per frame;
                    // past 2.5 seconds it snaps regardless.
                    if (correctRotationTime > 2)
                    {
                        if (correctRotationTime > 2.5)
                        {
                            correctRotationTime = 0;
                            transform.rotation = rotation;
                        }
                        else if (Extensions.AlmostEquals(transform.rotation, rotation, 5))
                        {
                            correctRotationTime = 0;
                            transform.rotation = rotation;
                        }
                        else
                        {
                            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, 0.3f);
                        }
                    }

                }
            }
            yield return new WaitForEndOfFrame();
        }
    }
}
