/*
 * Projectile pushed with force 2 along the forward axis of the object tagged Boss_Mo rather than
 * its own, and only while MovSpeed is nonzero. Hitting the player vibrates the device, calls
 * SetPlayerHP(7) and destroys the projectile at once. Other hits, except enemy, bullet or wall,
 * destroy it after DestroyTime and spawn explosion for 1 s.
 */
using UnityEngine;

public class moiMissailTrajectory_c : MonoBehaviour {

    GameObject explosion;
    float MovSpeed = 0;
    float DestroyTime = 0;
    int WallCollision = 1;


    void FixedUpdate()
    {
        if (MovSpeed != 0.0f)
        {
            GameObject go;
            // The lookup runs on every physics step. If no object carries the tag, go is null and
            // the next line throws.
            go = GameObject.FindWithTag("Boss_Mo");
            rigidbody.AddForce(go.transform.TransformDirection(Vector3.forward) * 2f);
            
        }

    }

    void OnCollisionEnter(Collision collision)
    {

        ContactPoint contact = collision.contacts[0];

        if (collision.gameObject.tag == "Player")
        {
            iPhoneUtils.Vibrate();
            PlayerAniControl test_player = (PlayerAniControl)collision.gameObject.GetComponent("PlayerAniControl");
            test_player.SetPlayerHP(7);
            Destroy(gameObject,0.0f);
        }

        if (collision.gameObject.tag != "enemy" && collision.gameObject.tag != "bullet" && collision.gameObject.tag != "wall")
        {
            Destroy(gameObject, DestroyTime);
            if (explosion != null)
            {
                GameObject hit = (GameObject)Instantiate(explosion, contact.point, Quaternion.identity);
                Destroy(hit, 1);
            }
        }

    }
}
