/*
 * Opens a privacy-policy page. Start falls back to a built-in address when the inspector value is
 * empty, and a UI button calls PrivacyPolicy.
 */
using UnityEngine;

public class PrivacyScript : MonoBehaviour {

    public string PrivacyPolicyLink;
    string TempPrivacyPolicyLink = "http://www.studio.example/privacy-policy/";

        void Start ()
    {
        // An empty inspector field triggers the fallback.
        if(PrivacyPolicyLink == string.Empty)
        {
            PrivacyPolicyLink = TempPrivacyPolicyLink;
        }
        
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL(PrivacyPolicyLink);
    }
}
