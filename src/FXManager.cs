/*
 * Keeps a static reference to the instance that last ran Start, and shakes the assigned camera on
 * request. ShakeCamera starts the Shake coroutine only while no shake is running. The coroutine
 * moves the camera's local x and z by random offsets each frame for 1.5 seconds, then puts the
 * camera back. ClearAllFX and MyUpdate have empty bodies.
 */
using UnityEngine;
using System.Collections;

public class FXManager : MonoBehaviour {

    private static FXManager m_Instance;
    public static FXManager Instance
    {
        get
        {
            return m_Instance;
        }
    }

    private bool shaking;

    public Camera gameCamera;

    void Start()
    {
        m_Instance = this;
    }

    public void ClearAllFX()
    {
    }

    public void MyUpdate(Vector3 playerLocation)
    {
    }

    public void ShakeCamera()
    {
        if (!shaking)
        {
            StartCoroutine(Shake());
        }
    }

    private IEnumerator Shake()
    {
        shaking = true;

        float elapsed = 0.0f;
        float duration = 1.5f;
        float magnitude = 3.0f;

        Vector3 originalCamPos = gameCamera.transform.localPosition;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            // Shaking is at full strength until 75% of the duration, then fades linearly: at
            // percent 0.875, 4*0.875-3 = 0.5 gives half-size offsets, and at 1 the offsets are 0.
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

            // map value to [-1, 1]
            float x = originalCamPos.x + (Random.value * 2.0f - 1.0f) * magnitude * damper;
            float z = originalCamPos.z + (Random.value * 2.0f - 1.0f) * magnitude * damper;

            gameCamera.transform.localPosition = new Vector3(x, originalCamPos.y, z);

            yield return new WaitForEndOfFrame();
        }

        gameCamera.transform.localPosition = originalCamPos;
        shaking = false;
    }
}
