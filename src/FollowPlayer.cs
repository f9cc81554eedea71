using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject player;
    public static FollowPlayer me;
    // Use this for initialization
    void Start()
    {
        FollowPlayer.me = this;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position;

        // Height
        Vector3 PP = transform.position;
        // Fixed at the player's rest height, so the camera rig does not bob during jumps.
        PP.y = 0.537f;
        transform.position = PP;
    }
}
