using UnityEngine;
using System;


[System.Serializable]
public class TB_Post_Game_Menu : MonoBehaviour
{
    public GameObject OBJ_B_PLAY_AGAIN;
    public GameObject OBJ_B_MAIN_MENU;

    private bool m_original_button_cancelled = false;
    private GameObject m_down_button;

    public void Button_Up( GameObject touched_object )
    {
        Button_Cancel( touched_object );
        if( touched_object == OBJ_B_PLAY_AGAIN )
        {
            // Play the game
            Application.LoadLevel( "Bowling" );
        }
        else if( touched_object == OBJ_B_MAIN_MENU )
        {
            // Reload the scene
            Application.LoadLevel( "Bowling" );
        }
    }

    public void Update()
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

    public void Button_Down( GameObject touched_object )
    {
        m_original_button_cancelled = false;
    }

    public void Button_Cancel( GameObject touched_object )
    {
        m_original_button_cancelled = true;
    }
}
