/*
 * Expires time-limited builds. At play start, when isTimeLimit is on and the platform is a Windows
 * player or Android, the serialized buildTime is compared with now; once 30 days have passed, the
 * object named "UI Root" is deactivated. OnGUI, which also runs in the editor, labels time-limited
 * and invalid builds in red.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class CheckAppValid : MonoBehaviour
{
    private const float expiredDay = 30;
    public bool isTimeLimit = false;
    private bool isValid = true;
    [SerializeField]
    private string buildTime = string.Empty;

    private void Start()
    {
        if (Application.isPlaying)
        {
            isValid = CheckVaild();
            if (!isValid)
            {
                GameObject uiRoot = GameObject.Find("UI Root");
                if (uiRoot != null)
                {
                    uiRoot.SetActive(false);
                }
            }
        }
    }

    private void OnGUI()
    {
            if (isTimeLimit)
            {
                GUI.color = Color.red;
                GUILayout.Label(" Beta version");
            }

			if(!isValid){
                GUI.color = Color.red;
                GUILayout.Label(" This APP is Invalid!");
			}

    }

    private bool CheckVaild()
    {
		bool canTest = false;
		switch(Application.platform){
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.Android:
			canTest = isTimeLimit;
			break;
		}
		
		if (canTest)
		{
			// buildTime must parse as a date here; otherwise DateTime.Parse throws out of Start
			// and isValid stays true.
			DateTime compileTime = DateTime.Parse(buildTime);
			double gap = (DateTime.Now - compileTime).TotalDays;
			// For example, a build made 30.2 days ago gives gap 30.2 and is invalid, while 29.9
			// days is still valid.
			if (gap >= expiredDay)
			{
				return false;
			}
			return true;
		}
        return true;
    }
}
