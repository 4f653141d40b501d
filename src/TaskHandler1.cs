/*
 * Shows the current level's task instruction. Start reads SelectedLevel from PlayerPrefs and,
 * after six seconds, hides the task intro and objective objects and writes one of seven
 * instructions into PickText. The button handlers set the Help and Exit bools on the BG and
 * TaskAnimBG animators, and Update shows or hides the four exit and help buttons from those Exit
 * bools every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskHandler1 : MonoBehaviour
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

    




    //For [SelectedLevel] player Pref// 
    int LevelNo;




    private void Start()
    {
        LevelNo = PlayerPrefs.GetInt("SelectedLevel");
        // Invoke needs a method name with no parameters, so helpTexts forwards LevelNo to
        // HelpTexts.
        Invoke("helpTexts", 6f);
       
    }
    private void Update()
    {
        // Task Handler //
        if (BG.GetBool("Exit")|| TaskAnimBG.GetBool("Exit"))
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





    void helpTexts()
    {
       

        HelpTexts(LevelNo);

        
    }


    void HelpTexts(int levelNo)
    {


        HelpController.SetActive(false);
        Objective.SetActive(false);
       
        TaskHandlerAnim.SetActive(false);
        TaskHandlerAnimImages.SetActive(false);



        // Only levels 0 to 6 have a text, and any other LevelNo leaves PickText unchanged. A
        // missing SelectedLevel key reads as 0, which gives the first text.
        if (levelNo == 0)
        {
            PickText.text = "Load cars to trailer";

        }
        if (levelNo == 1)
        {
            
            PickText.text = "Load another car to trailer";

        }
        if (levelNo == 2)
        {
           
            PickText.text = "Drive trailer to transport cars";

        }

        if (levelNo == 3)
        {
           
            PickText.text = "Unload 1st car";
        }
        if (levelNo == 4)
        {
            
            PickText.text = "Unload another car";
        }
        if (levelNo == 5)
        {
            
            PickText.text = "Pick Bob from Taxi Stand";
        }


        if (levelNo == 6)
        {
            
            PickText.text = "Pick Nina from Taxi Stand";

        }

    }

    //End Panel Animation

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

    /// <summary>
    /// Closes the task panel by setting Exit and clearing Help on TaskAnimBG; Update then holds the
    /// buttons in this state every frame while Exit stays true.
    /// </summary>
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
