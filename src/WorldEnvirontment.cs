using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The world map's environment: keeps numberOfClouds clouds and a few birds over the map, making
/// a new one whenever one leaves, and says whether it rains. Each Cloud lowers numberOfClouds
/// itself when it drifts off the map.
/// </summary>
public class WorldEnvirontment : MonoBehaviour {
	public static int numberOfClouds = 0;
	public static bool raining = false;

	public GameObject cloudPrefab;
	public GameObject birdPrefab;
	public int maxClouds = 4;
	public int maxBirds = 3;
	/// <summary>
	/// Chance, from 0 to 1, that it rains on a visit to the map.
	/// </summary>
	public float rainChance = 0.25f;

	private List<GameObject> birds = new List<GameObject>();
	private int made = 0;

	void Start() {
		numberOfClouds = 0;
		raining = Random.Range(0f, 1f) < rainChance;
		// The first clouds are spread over the map; later ones come in from the west edge.
		while (numberOfClouds < maxClouds)
			MakeCloud(Random.Range(-150f, 150f));
	}

	void Update() {
		while (numberOfClouds < maxClouds)
			MakeCloud(-150f);
		birds.RemoveAll(bird => bird == null);
		while (birds.Count < maxBirds)
			MakeBird();
	}

	void MakeCloud(float x) {
		GameObject cloud = (GameObject)Instantiate(cloudPrefab, new Vector3(x, 40, Random.Range(-110f, 120f)), Quaternion.identity);
		cloud.name = "Cloud " + (++made);
		numberOfClouds++;
	}

	void MakeBird() {
		Vector3 pos = new Vector3(Random.Range(-100f, 100f), 30, Random.Range(-90f, 100f));
		GameObject bird = (GameObject)Instantiate(birdPrefab, pos, Quaternion.Euler(0, Random.Range(0f, 360f), 0));
		bird.name = "Bird " + (++made);
		birds.Add(bird);
	}
}
