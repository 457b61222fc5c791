using UnityEngine;

public class FindPlayerDemo : MonoBehaviour {
    PathGeneratorDemo refPathGeneratorDemo;
	// Use this for initialization
	void Awake ()
    {
        // Throws at Awake if no object carries the PathGeneratorDemo tag.
        refPathGeneratorDemo = GameObject.FindGameObjectWithTag("PathGeneratorDemo").GetComponent<PathGeneratorDemo>();
	}

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Player")
        {
            // The next path tile is built one second after the player enters the trigger.
            Invoke("CallToPathGenerationDemo", 1);
        }
    }

    void CallToPathGenerationDemo()
    {
        refPathGeneratorDemo.SetTilePath();
    }
}
