/*
 * Reveals a fixed loading message one character at a time in a label, then deactivates its
 * GameObject 1.5 s after the full text shows.
 */
using UnityEngine;

public class TypeWriterEffect : MonoBehaviour {
    
    const float WAIT_TIME = 0.2f;
    float waitTimer;
    int currentIndex;
    public UILabel loading;
    string wholeText = "Please Wait\nLoading Mission ... ";
    string typewriterText = "";
    
    void OnEnable(){
       typewriterText = "";
       currentIndex = 0;
   }
    
    void Update() {
	    waitTimer += Time.deltaTime;
	        // A character is added only after more than 0.2 s, so the 32-character text takes at
	        // least 6.4 s.
	        if (waitTimer > WAIT_TIME && currentIndex < wholeText.Length)
	        {
	            typewriterText += wholeText[currentIndex];
	            waitTimer = 0;
	            currentIndex++;
	        }
	        loading.text = typewriterText;
            if (wholeText.Length == typewriterText.Length)
            {
                Invoke("DisableThisGameObject", 1.5f);
            }
    }
    void DisableThisGameObject()
    {
        this.gameObject.SetActive(false);
    }
}
