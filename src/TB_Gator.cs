using UnityEngine;

/// <summary>
/// Registers itself in TBState as the left gator when LEFT_OR_RIGHT is 0 and as the right gator for
/// any other value, so two gators with the same setting overwrite each other.
/// </summary>
[System.Serializable]
public class TB_Gator : MonoBehaviour
{
    public Transform TRANS_GATOR;
    public Transform TRANS_NECK;

    public int LEFT_OR_RIGHT = 0;

    private bool m_gobbling_ball = false;
    private GameObject m_target_to_gobble;
    private Transform m_trans_target_to_gobble;

    void Awake()
    {
        if( LEFT_OR_RIGHT == 0 )
            TBState.left_gator_script = this;
        else
            TBState.right_gator_script = this;
    }

    public void Gobble_Ball( GameObject ball )
    {
        m_gobbling_ball = true;
        m_target_to_gobble = ball;
        m_trans_target_to_gobble = ball.transform;
    }
    

    /// <summary>
    /// Turning only starts after Gobble_Ball has set a target (a ball entering the trigger); until
    /// then the gator keeps its scene rotation.
    /// </summary>
    void Update()
    {
        if( m_gobbling_ball )
        {
            // Rotation can be done on update, it doesn't need to match physics
            Vector3 dir = ( m_trans_target_to_gobble.position - TRANS_GATOR.position );
            // A zero direction, with the ball exactly at the gator, gives LookRotation nothing to
            // aim at.
            Quaternion q_dir = Quaternion.LookRotation( dir );
            
            TRANS_GATOR.rotation = q_dir;
        }
    }
    
    void OnTriggerEnter( Collider other_collider )
    {
        GameObject other_collider_gameObject = other_collider.gameObject;
        
        TB_Ball tb_ball_script = other_collider_gameObject.GetComponent(typeof(TB_Ball)) as TB_Ball;
        
        if( tb_ball_script )
        {
            Gobble_Ball( other_collider_gameObject );
        }
    }
}
