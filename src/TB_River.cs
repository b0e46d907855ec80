/*
 * Moves the river body forward along z each physics step and snaps it back after DIST_TO_TRAVEL;
 * ball collisions set TBState.ball_hit_water and play a splash sound.
 */
using UnityEngine;

[System.Serializable]
public class TB_River : MonoBehaviour
{
    private Rigidbody RIGIDBODY;
    private Transform TRANSFORM;

    private float SPEED = 15f;
    private float DIST_TO_TRAVEL = 20f;

    private float m_dist_traveled = 0;

    private float m_collision_start_time = 0;


    void Start ()
    {
        RIGIDBODY = rigidbody;
        TRANSFORM = transform;
    }

    void FixedUpdate()
    {
        float z_distance_to_move = Time.deltaTime * SPEED;

        RIGIDBODY.MovePosition( TRANSFORM.position + new Vector3( 0, 0, z_distance_to_move ) );

        m_dist_traveled += z_distance_to_move;

        // With a 0.02 s fixed step each move is 0.3 units, so after 67 steps (20.1 units) the
        // whole accumulated distance is subtracted, not just 20.
        if( m_dist_traveled >= DIST_TO_TRAVEL )
        {
            float new_z = TRANSFORM.position.z - m_dist_traveled;

            Vector3 new_pos = TRANSFORM.position;
            new_pos.z = new_z;
            TRANSFORM.position = new_pos;

            m_dist_traveled = 0;
        }
    }
    
    void OnCollisionEnter( Collision collision )
    {
        TB_Ball tb_ball_script = collision.gameObject.GetComponent(typeof(TB_Ball)) as TB_Ball;

        // If collision was with ball and not already collided
        // then show ball in water and do stuff
        if( tb_ball_script )
        {
            if( ( Time.time - m_collision_start_time ) > 5 )
            {
                TBState.ball_hit_water = true;
                TBState.sound_script.play_collision_sfx("b_hit_water");
            }

            // Refreshed on every ball contact, so contacts less than 5 seconds apart keep
            // extending the quiet window and report no new water hit.
            m_collision_start_time = Time.time;
        }
    }
}
