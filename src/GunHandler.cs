/*
 * Fires the equipped gun on mouse release and swaps the gun model attached to this object.
 * TapToPlayPressed has to run before any shot, because its call to SetCurrentGun fills _animation
 * and _muzzleFlashEnableDisable from the spawned gun. Each shot uses one bullet, plays the shot
 * animation and casts a ray from the screen centre.
 */
using UnityEngine;

public class GunHandler : MonoBehaviour {
	
	public GameObject[] guns;
	private int _currentSelectedGun;
	public GameObject ball;
	public float speed = 50;
	private RaycastHit hit;
	public Camera cam;
	public bool isGameStarts;
	public bool isGamePaused;
	public bool isGameOver;
	public bool _hasGun = true;
	public int _bulletCount;
	private Animation _animation;
	public UILabel _labelBulletCount;
	private MuzzleFlashEnableDisable _muzzleFlashEnableDisable;

	void Start () {
	}
	
	public void TapToPlayPressed()
	{
		isGameStarts = true;
		hit = new RaycastHit();
		SetCurrentGun(_currentSelectedGun);
	}
	
	void Update () {
		
		// The label is refreshed every frame, even before the game starts.
		_labelBulletCount.text = _bulletCount.ToString();
		
		// Releasing the left button fires, not pressing it, and only while started, unpaused, not
		// over, armed and with at least one bullet.
		if(isGameStarts && !isGamePaused && !isGameOver && Input.GetMouseButtonUp(0) && _hasGun && _bulletCount > 0)
		{
			_bulletCount--;
			_animation.Play("Single_Shot");
			if(_muzzleFlashEnableDisable != null)
			{
				_muzzleFlashEnableDisable.EnableMuzzleFlash();
			}
			
			// The ray goes through the view centre, for example (400, 300, 0) on an 800x600
			// camera.
			Ray ray = cam.ScreenPointToRay(new Vector3(cam.pixelWidth / 2, cam.pixelHeight / 2, 0));
			// A miss within 50000 units still spends the bullet but spawns no visible projectile.
			if(Physics.Raycast(ray, out hit, 50000))
			{
				if (hit.collider.tag == "Zombies")
				{
					// DontRequireReceiver lets a Zombies-tagged object without a GetBulletHit
					// method ignore the message.
					hit.collider.gameObject.SendMessage("GetBulletHit", SendMessageOptions.DontRequireReceiver);
				}				
				Debug.DrawLine(cam.transform.position, hit.point, Color.red);
				// The projectile starts at the camera, but its direction runs from this object's
				// position to the hit point.
				GameObject bullet = Instantiate(ball, cam.transform.position, transform.rotation) as GameObject;
				bullet.AddComponent<Rigidbody>();
				bullet.rigidbody.velocity = (hit.point - transform.position).normalized * speed;
			}
		}
	}
	
	public void SetCurrentGun(int gunIndex)
	{
		_currentSelectedGun = gunIndex;
		// Every object tagged Guns in the scene is destroyed, not only this object's children.
		GameObject[] guns_Childs = GameObject.FindGameObjectsWithTag("Guns");
		foreach(GameObject guns_Child in guns_Childs)
		{
			Destroy(guns_Child);
		}
		// The gun gets a yaw of 180 and keeps this object's x and z rotation.
		GameObject gun = Instantiate(guns[_currentSelectedGun], transform.position, Quaternion.Euler(transform.rotation.eulerAngles.x, 180, 
		                                                                                               transform.rotation.eulerAngles.z)) as GameObject;
		gun.transform.parent = gameObject.transform;
		_animation = gun.GetComponent<Animation>();
		_muzzleFlashEnableDisable = gun.GetComponent<MuzzleFlashEnableDisable>();
	}
}
