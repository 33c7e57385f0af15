/*
 * Projectile that pushes its rigidbody forward with force MovSpeed every physics step. Hitting the
 * player vibrates the device, calls SetPlayerHP(2) and destroys the projectile after 0.1 s.
 */
using UnityEngine;

public class MobMissaileAct_c : MonoBehaviour {

    GameObject explosion;
    float MovSpeed = 1.0f;
    float DestroyTime = 0.7f;
    int WallCollision = 1;


    void FixedUpdate()
    {
        if (MovSpeed != 0.0f)
        {
            rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * MovSpeed);
        }

    }

    void OnCollisionEnter(Collision collision)
    {

        ContactPoint contact = collision.contacts[0];

        if (collision.gameObject.tag == "Player")
        {
            iPhoneUtils.Vibrate();
            PlayerAniControl test_player = (PlayerAniControl)collision.gameObject.GetComponent("PlayerAniControl");
            test_player.SetPlayerHP(2);
            Destroy(gameObject,0.1f);
        }

        // Walls are not excluded here, so this projectile is destroyed on walls as well as on any
        // other tag except enemy and bullet.
        if (collision.gameObject.tag != "enemy" && collision.gameObject.tag != "bullet")
        {
            Destroy(gameObject, DestroyTime);
            if (explosion != null)
            {
                GameObject hit = (GameObject)Instantiate(explosion, contact.point, Quaternion.identity);
                Destroy(hit, 2);
            }
        }

    }


}
