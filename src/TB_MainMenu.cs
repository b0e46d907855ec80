using System;
using UnityEngine;

[System.Serializable]
public class TB_MainMenu : MonoBehaviour
{
    public GameObject        productLinkOne;
    public GameObject        productLinkTwo;
    public GameObject    productLinkThree;
    public GameObject    productLinkFour;

    public GameObject              OBJ_B_MM_HIGH_SCORES;
    public GameObject             OBJ_B_MM_GET_GOBBLEGATOR;

    public GameObject              OBJ_B_MM_PLAY;
    public GameObject             OBJ_B_HS_BACK_TO_MAIN;

    public GameObject              OBJ_B_PM_SOLO_GAME;
    public GameObject              OBJ_B_PM_VS_CPU;
    public GameObject              OBJ_B_PM_VS_PLAYER;
    public GameObject              OBJ_B_PM_BACK_TO_MAIN;

    public GameObject              OBJ_B_VP_2_PLAYERS;
    public GameObject              OBJ_B_VP_3_PLAYERS;
    public GameObject              OBJ_B_VP_4_PLAYERS;
    public GameObject              OBJ_B_VP_BACK_TO_PLAY;

    private Transform MENU_TRANSFORM;

    private float           HIGHSCORE_MENU_POS_X = -6;
    private float             MAIN_MENU_POS_X    = 0;
    private float             PLAY_MENU_POS_X    = 3;
    private float          VSPLAYER_MENU_POS_X   = -3;

    private bool m_original_button_cancelled = false;
    private GameObject m_down_button;

    void Awake()
    {
        TBState.Reset_Static_Vars();

        TBState.tb_main_menu_script = this;

        MENU_TRANSFORM = transform;
    }
    
    // Update is called once per frame
    void Update ()
    {
        if( InputTools.Get_Touch_Count() > 0 )
        {
            Touch touch = new Touch();

#if !UNITY_EDITOR
            // Using touches if on phone or on PC in WebPlayer 
            if ( InputTools.is_using_mouse == false )
#endif
                touch = Input.GetTouch( 0 );


            Ray ray_from_touch = Camera.main.ScreenPointToRay( InputTools.Get_Position( touch ) );
            RaycastHit hit = new RaycastHit();

            if( InputTools.Phase_is_Began( touch ) )
            {
                m_down_button = null;
                if( Physics.Raycast( ray_from_touch, out hit, 100 ) )
                {
                    GameObject hit_obj_go = hit.collider.gameObject;

                    m_down_button = hit_obj_go;

                    Button_Down( hit_obj_go );
                }				
            }
            else if( InputTools.Phase_is_Ended( touch ) )
            {
                if( Physics.Raycast( ray_from_touch, out hit, 100 ) )
                {
                    GameObject hit_obj_go = hit.collider.gameObject;

                    if( hit_obj_go == m_down_button )
                        Button_Up( hit_obj_go );
                    else
                        Button_Cancel( m_down_button );
                }				
            }
            else
            {
                if( Physics.Raycast( ray_from_touch, out hit, 100 ) )
                {
                    GameObject local_hit_obj_go = hit.collider.gameObject;

                    // If the current down object has changed we need to update the down object
                    // and enable the down button if the original down button was cancelled
                    if( local_hit_obj_go != m_down_button )
                    {
                        if( !m_original_button_cancelled )
                            Button_Cancel( m_down_button );
                    }

                    // If this is the down button and it was cancelled we need to re-enable it
                    else if( m_original_button_cancelled )
                        Button_Down( local_hit_obj_go );
                }
            }
        }
    }

    public void Close_Menus_And_Start( string game_type, int num_of_players )
    {
        TBState.game_type = game_type;
        TBState.number_of_players = num_of_players;

        TBState.TB_selection_screen_script.Start_Selection_Screen();

        Destroy( gameObject );
    }

    public void Button_Down( GameObject touched_object )
    {
        m_original_button_cancelled = false;
    }

    public void Button_Up( GameObject touched_object )
    {
        Button_Cancel( touched_object );

        if( touched_object == OBJ_B_MM_HIGH_SCORES )
        {
            Vector3 new_pos = MENU_TRANSFORM.localPosition;
            new_pos.x = HIGHSCORE_MENU_POS_X;
            MENU_TRANSFORM.localPosition = new_pos;

            TBState.tb_game_script.S_SCOREBOARD_TOOL.StartCoroutine_Auto( TBState.tb_game_script.S_SCOREBOARD_TOOL.Display_Scoreboard() );
        }
        else if( touched_object == OBJ_B_MM_GET_GOBBLEGATOR )
        {
            Application.OpenURL( "market://details?id=com.example.GobbleGator" );
        }
        else if( touched_object == OBJ_B_HS_BACK_TO_MAIN )
        {
            Vector3 new_pos = MENU_TRANSFORM.localPosition;
            new_pos.x = MAIN_MENU_POS_X;
            MENU_TRANSFORM.localPosition = new_pos;
        }
        else if( touched_object == OBJ_B_MM_PLAY )
        {
            Vector3 new_pos = MENU_TRANSFORM.localPosition;
            new_pos.x = PLAY_MENU_POS_X;
            MENU_TRANSFORM.localPosition = new_pos;
        }
        else if( touched_object == OBJ_B_PM_BACK_TO_MAIN )
        {
            Vector3 new_pos = MENU_TRANSFORM.localPosition;
            new_pos.x = MAIN_MENU_POS_X;
            MENU_TRANSFORM.localPosition = new_pos;
        }
        else if( touched_object == OBJ_B_PM_SOLO_GAME )
        {
            Close_Menus_And_Start( "solo", 1 );
        }
        else if( touched_object == OBJ_B_PM_VS_CPU )
        {
            Close_Menus_And_Start( "vs_cpu", 1 );
        }
        else if( touched_object == OBJ_B_PM_VS_PLAYER )
        {
            Vector3 new_pos = MENU_TRANSFORM.localPosition;
            new_pos.x = VSPLAYER_MENU_POS_X;
            MENU_TRANSFORM.localPosition = new_pos;
        }
        else if( touched_object == OBJ_B_VP_2_PLAYERS )
        {
            Close_Menus_And_Start( "vs_player", 2 );
        }
        else if( touched_object == OBJ_B_VP_3_PLAYERS )
        {
            Close_Menus_And_Start( "vs_player", 3 );
        }
        else if( touched_object == OBJ_B_VP_4_PLAYERS )
        {
            Close_Menus_And_Start( "vs_player", 4 );
        }
        else if( touched_object == OBJ_B_VP_BACK_TO_PLAY )
        {
            Vector3 new_pos = MENU_TRANSFORM.localPosition;
            new_pos.x = PLAY_MENU_POS_X;
            MENU_TRANSFORM.localPosition = new_pos;
        }
        else if( touched_object == productLinkOne )
        {
            LoadLink touched_link = touched_object.GetComponent( typeof( LoadLink ) ) as LoadLink;

            touched_link.GoLink();
        }
        else if( touched_object == productLinkTwo )
        {
            LoadLink touched_link = touched_object.GetComponent( typeof( LoadLink ) ) as LoadLink;

            touched_link.GoLink();
        }
        else if( touched_object == productLinkThree )
        {
            LoadLink touched_link = touched_object.GetComponent( typeof( LoadLink ) ) as LoadLink;

            touched_link.GoLink();
        }
        else if( touched_object == productLinkFour )
        {
            LoadLink touched_link = touched_object.GetComponent( typeof( LoadLink ) ) as LoadLink;

            touched_link.GoLink();
        }
    }

    public void Button_Cancel( GameObject touched_object )
    {
        m_original_button_cancelled = true;
    }
}
