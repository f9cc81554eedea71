/*
 * Drives the player through GameController's states: it faces the camera until space starts play,
 * then speeds up, spins, moves forward and jumps while the camera swings behind it, and after
 * hitting an obstacle it slows, hides and briefly emits particles.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    public GameObject camPivot;
    public bool going;
    public float speed = 1;
    public float ROTFACTOR = 100f;
    public float Jump;
    public ParticleSystem emmitter;
    public float EmmissionTimer = 1.5f;
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.gc.state == 0)
        {
            emmitter.Stop();
            transform.LookAt(Camera.main.transform.position);
            if (Input.GetKeyDown("space"))
            {
                GameController.gc.state = 1;
            }
        }
        if (GameController.gc.state == 2)
        {
            // State 2 also runs the movement block below, so dividing by 1.1 each frame tapers the
            // motion off.
            speed /= 1.1f;
            this.GetComponent<Renderer>().enabled = false;
            go1.SetActive(false);
            go2.SetActive(false);
            go3.SetActive(false);
            EmmissionTimer -= Time.deltaTime;
            if (EmmissionTimer < 0) emmitter.Stop();
            else emmitter.Play();

        }
        if (GameController.gc.state == 1 || GameController.gc.state == 2)
        {
            if (GameController.gc.state == 1) speed += Time.deltaTime * 0.4f;
            Quaternion prev = transform.rotation;
            // Only 1% of the turn toward straight ahead is kept each frame.
            transform.LookAt(Vector3.forward * 100000, Vector3.up);
            transform.rotation = Quaternion.Lerp(prev, transform.rotation, .01f);
            // Orbits the camera until its yaw is 200 or below; going then stays true.
            if (Camera.main.transform.rotation.eulerAngles.y > 200)
            {
                Camera.main.transform.RotateAround(this.transform.position, Vector3.up, 30f * Time.deltaTime);

            }
            else going = true;

            if (going)
            {
                Camera.main.transform.SetParent(FollowPlayer.me.transform);
                transform.Rotate(Vector3.right, speed * ROTFACTOR * Time.deltaTime, Space.Self);

                transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.World);

                // Height
                Vector3 PP = transform.position;
                // Jump counts down from pi, so the sine traces one arc up to 1.5 units above
                // 0.537.
                PP.y = 0.537f + (Mathf.Sin(Mathf.Max(Jump, 0)) * 1.5f);
                transform.position = PP;
                Jump -= Time.deltaTime * speed * 0.5f;
                if (Input.GetKeyDown("space"))
                {
                    if (Jump <= 0) Jump = Mathf.PI;
                }
            }

        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Instantiated copies get "(Clone)" appended to their name.
        if (collision.gameObject.name == "obstacle" || collision.gameObject.name == "obstacle(Clone)")
        {
            GameController.gc.state = 2;

        }


    }


}
