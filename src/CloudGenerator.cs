using UnityEngine;

public class CloudGenerator : MonoBehaviour
{
	static Transform CloudPrefab;
	
	public Transform spawnPoint;
	public Transform[] CloudPrefabs;

	public float spawnInterval = 7f;
	public float minYposition = 32f;
	public float maxYposition = 250f;
	public float minScaleRange = 64f;
	public float maxScaleRange = 256f;
	public float minSpeed = 10f;
	public float maxSpeed = 25f;
	public float endXposition = -60f;

	// Initialization
	void Start ()
	{
		InvokeRepeating("SpawnCloud", 1f, spawnInterval);
	}

	void SpawnCloud ()
	{
		// Get random cloud prefab
		CloudPrefab = CloudPrefabs[Random.Range(0, CloudPrefabs.Length)];

		// Instantiate new cloud
		Transform newCloud = (Transform)Instantiate(CloudPrefab,
										 new Vector3(spawnPoint.position.x,
													 Random.Range(minYposition, maxYposition),
													 spawnPoint.position.z),
										 spawnPoint.rotation);

		Cloud cloud = newCloud.GetComponent<Cloud>();

		// Assign random scale
		newCloud.localScale = new Vector3(Random.Range(minScaleRange, maxScaleRange),
										  Random.Range(minScaleRange, maxScaleRange),
										  CloudPrefab.localScale.z);

		// Assign random speed
		cloud.speed = Random.Range(minSpeed, maxSpeed);

		// Set X position to destroy cloud object at
		cloud.minX = endXposition;

		// Ready to move
		cloud.canMove = true;
	}
}
