/*
 * Spawns the player prefab at this object's position and rotation.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour {

    public GameObject player;

	void Start () {
        Instantiate(player, gameObject.transform.position, gameObject.transform.rotation);
	}
}
