/*
 * Splash screen that shows only the Android logo: the camera fades in over 1 s, starts fading out
 * at 2 s, and level 1 loads 1.5 s after that, about 3.5 s in.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{
    public CameraFade cameraFade;

    public GameObject wiiuLogo;
    public GameObject androidLogo;
    public GameObject iosLogo;

    void Start()
    {
		DarkToLight();
		Invoke("Dismiss",2.0f);

        wiiuLogo.SetActive(false);
        androidLogo.SetActive(true);
        iosLogo.SetActive(false);
    }

    void Dismiss()
    {
        Invoke("StartGame",1.5f);
        LightToDark();
    }

    void StartGame()
    {
        Application.LoadLevel(1);
    }

    void DarkToLight()
    {
        cameraFade.CameraFadeIn(1.0f);
    }

    void LightToDark()
    {
        cameraFade.CameraFadeOut(1.0f);
    }

}
