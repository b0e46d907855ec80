using UnityEngine;
using System.Collections;

[System.Serializable]
public class TB_Player : MonoBehaviour
{
    public TB_Ball      S_BALL;       // Needs to be public so that CPU_AI function after instantiate can access ball
    public TB_Character S_CHARACTER;  // Needs to be public so that cheering can be turned off for CPU in VS_CPU games
    public Scorecard    S_SCORECARD;  // Needs to be public so that scorecard can be shown/hidden via game state script TB_Game

    private string m_one_ball_ago_result = string.Empty;
    private string m_two_balls_ago_result = string.Empty;

    private Vector3 m_waiting_position;

    private Transform TRANSFORM; // Transform of character

    /// <summary>
    /// One start x per pin, indexed the same as A_PIN_TRANSFORMS, so the two arrays must keep the
    /// same length and order.
    /// </summary>
    private float[] A_AI_START_POSITIONS_X = new float[] {
        0, -1.68f, 1.68f, -2.36f, 0, 2.36f, -5.04f, -1.68f, 1.68f, 5.04f
    };
    private Vector2 AI_SWIPE_RANGE_X = new Vector2( -4, 4 );
    private Vector2 AI_SWIPE_RANGE_Y = new Vector2( 200, 250 );
    private float AI_SPEED = 0.1f;




    void Awake()
    {
        TRANSFORM = transform;
    }


    // Use this for initialization
    void Start ()
    {

    }


    // This co-routine rotates the character and plays the celebrations
    public IEnumerator Celebrate()
    {
        // Turn to always face forward before starting the turn-celebration
        TRANSFORM.Rotate( 0, 180, 0 );

        S_CHARACTER.Cheer();

        yield return new WaitForSeconds( TBState.celebration_duration );

        S_CHARACTER.Idle();

        yield return new WaitForSeconds( TBState.celebration_extra_duration );

        // Return to original direction
        TRANSFORM.Rotate( 0, 180, 0 );
    }

    public IEnumerator CPU_AI_Play()
    {
        // Start in front of the first pin that is still standing

        float random_x = 0;
        // If no pin is standing, random_x stays 0 and the CPU starts from the centre.
        for( int i = 0; i < TBState.tiki_pins_script.A_PIN_TRANSFORMS.Length; ++i )
        {
            if( TBState.tiki_pins_script.Is_Standing( TBState.tiki_pins_script.A_PIN_TRANSFORMS[ i ] ) )
            {

                random_x = A_AI_START_POSITIONS_X[ i ];
                break;
            }
        }

        // Move to starting position
        Vector3 new_pos = TRANSFORM.position;
        new_pos.x = random_x;
        TRANSFORM.position = new_pos;
        
        // Wait
        yield return new WaitForSeconds( 0.5f );

        // Swipe the ball
        float swipe_x;
        float swipe_y;

        // The x and y are drawn separately, so each stays inside its own range: x within -4 to 4
        // and y within 200 to 250.
        swipe_x = Random.Range( AI_SWIPE_RANGE_X.x, AI_SWIPE_RANGE_X.y );
        swipe_y = Random.Range( AI_SWIPE_RANGE_Y.x, AI_SWIPE_RANGE_Y.y );

        // The active ball is registered before the roll starts so the game script tracks this CPU
        // ball.
        TBState.tb_game_script.Set_Active_Ball_Transform( S_BALL.transform );

        Start_Rolling_Ball( new Vector2( swipe_x, swipe_y ), AI_SPEED );
    }

    public void Start_Turn()
    {
        Reset_Play();
    }

    public void Start_Play()
    {
        Reset_Play();
    }

    public void Reset_Play()
    {
        S_BALL.Return_Ball_To_Character();

        // Splash loop should always be active when there is a player in the arena
        TBState.sound_script.StartCoroutine_Auto( TBState.sound_script.Splash_Loop_Start( 0 ) );

        // Both flags are cleared on every reset so the last roll's water or pin hit does not carry
        // into the next ball.
        TBState.ball_hit_water = false;
        TBState.ball_hit_pin = false;
    }

    public void Move_To_Waiting_Position()
    {
        TRANSFORM.position = m_waiting_position;

        S_BALL.Return_Ball_To_Character();
    }

    public void Set_Waiting_Position()
    {
        m_waiting_position = TRANSFORM.position;
    }

    public Transform Start_Rolling_Ball( Vector2 swipe_delta,
                                               float swipe_time_delta )
    {
        // Kick off the technique animation and the ball's roll execution
        S_CHARACTER.StartCoroutine_Auto( S_CHARACTER.Bowl( swipe_delta, swipe_time_delta ) );

        return S_BALL.transform;
    }

    /// <summary>
    /// The multiplier and the previous result must be read before the history is shifted, or the
    /// current ball would be scored against its own result.
    /// </summary>
    public void Add_Score( int pins_down, string result )
    {
        S_SCORECARD.Set_Score( pins_down, Get_Ball_Multiplier(), m_one_ball_ago_result );
        Update_Previous_Ball_Results( result );
    }

	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void Update_Previous_Ball_Results( string current_result )
    {
        // Keeps a two-ball history: after Strike then Spare, one ball ago holds Spare and two
        // balls ago holds Strike.
        m_two_balls_ago_result = m_one_ball_ago_result;
        m_one_ball_ago_result = current_result;
    }

    /// <summary>
    /// Returns 1, 2 or 3. Example: after two strikes, a ball outside the last frame scores three
    /// times its pins. In frame index 9, the second ball then gets only 2 and the third 1.
    /// </summary>
    public int Get_Ball_Multiplier()
    {
        // Multiplier = 1 default

        // Spare -> ?
        if( m_one_ball_ago_result == "Spare" )
            if( TBState.ball_number_this_frame != 3 )
                return 2;
            else
                return 1;
        else
        // Strike -> ?
        if( m_one_ball_ago_result == "Strike" )
            // Strike -> Strike -> ?
            if( m_two_balls_ago_result == "Strike" )
                if( TBState.frame_index == 9 && 
                    TBState.ball_number_this_frame != 1 )
                    return TBState.ball_number_this_frame == 2 ? 2 : 1;
                else
                    return 3;
            // Strike -> ?
            else
                if( TBState.frame_index == 9 && 
                    TBState.ball_number_this_frame != 1 )
                    return 1;
                else
                    return 2;
        else
        {
            // Strike -> Nothing -> ?
            if( m_two_balls_ago_result == "Strike" )
                if( TBState.ball_number_this_frame != 3 )
                    return 2;
                else
                    return 1;
            // Nothing -> ?
            else
                return 1;
        }
    }
}
