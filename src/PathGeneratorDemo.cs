/*
 * Recycles tiles in turn: each SetTilePath call moves the next tile forward by the length of the
 * whole row and aligns it with the player's x.
 */
using UnityEngine;

public class PathGeneratorDemo : MonoBehaviour {

	public float sizeOfEachTile;
	private int currentTile = 1;
	public GameObject[] tiles;
	public GameObject refPlayer;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetTilePath()
	{
		// currentTile counts from 1 and wraps after the last tile, so with 3 tiles it runs 1, 2,
		// 3, 1.
		if(currentTile == tiles.Length+1)
		{
			currentTile = 1;
		}
		// With 3 tiles of size 20, the tile moves 60 units ahead of where it was.
		tiles[currentTile-1].transform.position = new Vector3(refPlayer.transform.position.x, tiles[currentTile-1].transform.position.y,
		                                                      tiles[currentTile-1].transform.position.z + (sizeOfEachTile*tiles.Length));
		currentTile++;
	}
}
