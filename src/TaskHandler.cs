/*
 * Drives the in-level help and objective UI. At startup it reads the chosen level from PlayerPrefs
 * and, two seconds later, replaces the task intro panels with the help controls and writes that
 * level's instruction into PickText. In free mode it instead selects vehicle 0, shows the car
 * controls and hides the map. Two animators, BG and TaskAnimBG, each hold Help and Exit bools; the
 * button handlers set them, and Update re-derives all four exit and help button states from the
 * Exit bools every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class TaskHandler : MonoBehaviour
{
    //End Panel Animator//
    public Animator BG;
    //Task Panel Animator//
    public Animator TaskAnimBG;

    //For taking the help respective task name from the text and give through the variable//
    public Text HelpText;
    public Text FreeModeHelpText;
    public Text PickText;
    public Text ObjectiveText;

    public GameObject Map;
  
    public GameObject TaskHandlerAnim;
    public GameObject TaskHandlerAnimImages;
    public GameObject CloseBtn;

    //Exit Button//
    public GameObject exitBtn;
    public GameObject Helpbtn;
    public GameObject TaskAnimExitBtn;
    public GameObject TaskAnimHelpbtn;



    //For Task Controller//
    public GameObject HelpController;
    public GameObject Objective;

    //task controller//
    public GameObject HelpAnimController;
    public GameObject helpController;
    public GameObject carControls;
    public GameObject jetControls;
    public GameObject rccCarChange;




    //For [SelectedLevel] player Pref// 
     int LevelNo;




    private void Start()
    {
        // GetInt returns 0 when the key is missing, so an unset level shows the level 0 text.
        LevelNo = PlayerPrefs.GetInt("SelectedLevel");
        // Invoke can only call a parameterless method by name, so helpTexts is the wrapper that
        // passes the field; it fires after Start has finished, so it sees any free mode change
        // below.
        Invoke("helpTexts",2f);

        // Freemode //

        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            // Free mode has no level: the delayed helpTexts call then keeps the free mode text.
            LevelNo = -1;
            GoToFreeMode();
        }

       

    }
    private void Update()
    {
        // Task Handler //
        if (BG.GetBool("Exit") || TaskAnimBG.GetBool("Exit"))
        {
            TaskAnimExitBtn.SetActive(false);
            exitBtn.SetActive(false);
            Helpbtn.SetActive(true);
            TaskAnimHelpbtn.SetActive(true);
        }

        else
        {
            TaskAnimExitBtn.SetActive(true);
            exitBtn.SetActive(true);
            Helpbtn.SetActive(false);
            TaskAnimHelpbtn.SetActive(false);
        }
    }

    /// <summary>
    /// SendMessage calls SelectingVehicle with 0 on the components of rccCarChange's object, after
    /// which only the car controls stay active.
    /// </summary>
    void GoToFreeMode()
    {

        rccCarChange.SendMessage("SelectingVehicle", 0);
        carControls.SetActive(true);
        jetControls.SetActive(false);
        Map.SetActive(false);

        PickText.text = "Enjoy Driving In The City.";
        Debug.Log("free Mode");




    }
    void helpTexts()
    {
       

        HelpTexts(LevelNo);

       

    }
    /// <summary>
    /// Each if is checked on its own; values outside 0 to 8, such as -1 in free mode, match none
    /// and leave PickText unchanged.
    /// </summary>
    void HelpTexts(int levelNo)
    {

        // HelpAnimController and helpController are switched on, while HelpController, the
        // objective and the task intro visuals are hidden; helpController and HelpController are
        // separate fields.
        HelpAnimController.SetActive(true);
        helpController.SetActive(true);
        HelpController.SetActive(false);
        Objective.SetActive(false);
       
        TaskHandlerAnim.SetActive(false);
        TaskHandlerAnimImages.SetActive(false);


        if (levelNo == 0)
        {
            
            PickText.text = "Carefully Load Vehicles To The Trailer.";

        }
        if (levelNo == 1)
        {
           
            PickText.text = "Drive Trailer Truck Parking Area.";

        }
        if (levelNo == 2)
        {
           
            PickText.text = "Unload Excavator";

        }

        if (levelNo == 3)
        {
           
            PickText.text = "Now Unload Dump Truck ";
        }
        if (levelNo == 4)
        {
            
            PickText.text = "Drive Excavator To The Destination Point.";
        }
        if (levelNo == 5)
        {
            
            PickText.text = "Drive Truck To The Destination Point. ";
        }


        //two city Mission


        if (levelNo == 6)
        {
           
            PickText.text = "Its Time To Go To The Other City.";

           
        }
        if (levelNo == 7)
        {
           
            PickText.text = "Unload Vehicle And Move To The Garage.";
        }

        if (levelNo == 8)
        {
            PickText.text = "Unload Vehicle And Go To The Garage.";
        }
    }

    /// <summary>
    /// Sets Exit and clears Help on BG; Update then keeps this button swap in place every frame for
    /// as long as Exit stays true.
    /// </summary>
    public void CloseButton()
    {
        BG.SetBool("Exit", true);
        BG.SetBool("Help", false);
        exitBtn.SetActive(false);
        Helpbtn.SetActive(true);
    }
    public void HelpBtn()
    {
        BG.SetBool("Help", true);
        BG.SetBool("Exit", false);
        Helpbtn.SetActive(false);
        exitBtn.SetActive(true);
    }

    public void TaskAnimCloseButton()
    {
        TaskAnimBG.SetBool("Exit", true);
        TaskAnimBG.SetBool("Help", false);
        TaskAnimExitBtn.SetActive(false);
        TaskAnimHelpbtn.SetActive(true);


    }

    public void TaskAnimHelpBtn()
    {
        TaskAnimBG.SetBool("Help", true);
        TaskAnimBG.SetBool("Exit", false);
        TaskAnimHelpbtn.SetActive(false);
        TaskAnimExitBtn.SetActive(true);

    }


}
