/*
 * Sets up one of ten levels when the scene starts and reacts to the level's triggers until the
 * level is won. Start reads LevelState.CurrentLevel and calls the matching LevelN method. That
 * method moves the player picked by the purchase controller to the level's spawn point, activates
 * the level's groups, writes the goal and hint texts and remembers the specifics group.
 * TriggerLevelEnd children call Triggered to advance a level's setup, or Success to start the win
 * sequence, which marks the level cleared after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Utiltiy;

/// <summary>
/// Lets trigger components report back through one type; TriggerLevelEnd finds the LevelManager in
/// its parents and stores it as this interface.
/// </summary>
public interface EnterIntoTrigger{
    
    /// <summary>
    /// Reported when the level's goal is reached; LevelManager forwards it to Success.
    /// </summary>
    void TriggerSuccess();

    /// <summary>
    /// Reported when an intermediate trigger is reached, so the level can switch to its next stage.
    /// </summary>
    void Triggered();

}


public class LevelManager : MonoBehaviour, EnterIntoTrigger {
    /// <summary>
    /// Each level has three references: an object whose position is the spawn point, a group of
    /// interactive objects, and a specifics group whose first two children Triggered toggles.
    /// </summary>
    [Header("Level One Items")]
    public GameObject m_l1playerPosition;
    public GameObject m_l1Objects, m_l1Specifics;

    [Header("Level Two Items")]
    public GameObject m_l2playerPosition;
    public GameObject m_l2Objects, m_l2Specifics;


    [Header("Level Three Items")]
    public GameObject m_l3PlayerPosition;
    public GameObject m_l3Objects, m_l3Specifics;


    [Header("Level Four Items")]
    public GameObject m_l4PlayerPosition;
    public GameObject m_l4Objects, m_l4Specifics;

    [Header("Level Five Items")]
    public GameObject m_l5PlayerPosition;
    public GameObject m_l5Objects, m_l5Specifics;

    [Header("Level Six Items")]
    public GameObject m_l6PlayerPosition;
    public GameObject m_l6Objects, m_l6Specifics;
    /// <summary>
    /// Only LevelSix uses this, and it deactivates it.
    /// </summary>
    public GameObject m_l6tableCover;

    [Header("Level Seven Items")]
    public GameObject m_l7playerPosition;
    public GameObject m_l7Objects, m_l7Specifics;

    [Header("Level Eight Items")]
    public GameObject m_l8playerPosition;
    public GameObject m_l8Objects, m_l8Specifics;

    [Header("Level Nine Items")]
    public GameObject m_l9playerPosition;
    public GameObject m_l9Objects, m_l9Specifics;

    [Header("Level Ten Items")]
    public GameObject m_l10playerPosition;
    public GameObject m_l10Objects, m_l10Specifics;



    /// <summary>
    /// Filled in Start before any LevelN call, so calling a LevelN method before Start runs would
    /// dereference null.
    /// </summary>
    GameObject m_groundPlayer = null;
    [Header("Others")]
    public GameObject m_GameManager, m_CFPP;
    public AudioClip SuccessAudio;
    public GameObject SuccessParticles;

    public GameObject m_SecondaryHud;
    public Text m_StartText, m_InsText;
    /// <summary>
    /// Set by Triggered in levels five and ten; until then it is null, and so is the result of
    /// getFire.
    /// </summary>
    GameObject m_Fire = null;

    /// <summary>
    /// Specifics group of the running level, assigned by LevelTwo to LevelTen; in level one it
    /// stays null.
    /// </summary>
    GameObject CLevelSpecifics = null;

    private string m_CarName = string.Empty;
    int m_CurrentCarCounter;
    int m_totalKill;
    bool readytoGo = false;
    bool islevelEnded = false;
    bool isSpawning = false;
    bool CarDestroyCounter = false;
    bool arrowcall = false;
    bool countSpecificCar = false;

    bool called = false;
    float time = 250;

   /// <summary>
   /// Explicit implementation, reachable only through an EnterIntoTrigger reference; it behaves
   /// exactly like the public Success.
   /// </summary>
   void EnterIntoTrigger.TriggerSuccess(){

        Success();

    }

    void Start(){
        // Must come first because every LevelN method moves this object.
        m_groundPlayer = m_GameManager.GetComponent<inAppPurchaseController>().getCurrentChoice();
        // The level menu sets LevelState.CurrentLevel before this scene loads.
        switch (LevelState.CurrentLevel){
            case 1: LevelOne(); break;
            case 2: LevelTwo(); break;
            case 3: LevelThree(); break;
            case 4: LevelFour(); break;
            case 5: LevelFive(); break;
            case 6: LevelSix(); break;
            case 7: LevelSeven(); break;
            case 8: LevelEight(); break;
            case 9: LevelNine(); break;
            case 10: LevelTen(); break;
        }
        // Runs after the switch, so the level's texts are already set when the popup opens.
        m_GameManager.GetComponent<GameManagerMaster>().ShowStartPopUp();
    }

    /// <summary>
    /// Unlike the other levels, this one does not assign CLevelSpecifics, so getLevelSpecifics
    /// returns null in level one.
    /// </summary>
    public void LevelOne(){
        // Only the position is copied; the player keeps its current rotation.
        m_groundPlayer.transform.position = m_l1playerPosition.transform.position; 
        m_l1Objects.SetActive(true);
        m_l1Specifics.SetActive(true);
        m_StartText.text = "Find and get a book from book shelf!";

        m_InsText.text = "book shelf is in launch, look for book there!";

    }


    /// <summary>
    /// Levels two to ten follow the same pattern: move the player, activate both groups, set both
    /// texts and store the specifics group.
    /// </summary>
    public void LevelTwo(){
        m_groundPlayer.transform.position = m_l2playerPosition.transform.position;
        m_l2Objects.SetActive(true);
        m_l2Specifics.SetActive(true);
        m_StartText.text = "Cook something for your family!";
        m_InsText.text = "Take pan from shelf, put it on Oven and Cook something great!";
        CLevelSpecifics = m_l2Specifics;

    }


    public void LevelThree(){
        m_groundPlayer.transform.position = m_l3PlayerPosition.transform.position;
        m_l3Specifics.SetActive(true);
        m_l3Objects.SetActive(true);
        m_StartText.text = "Your Pet is hungry, bring him some food from kitchen!";
        m_InsText.text = "Go to Kitchen, there will a bowl with dog food, bring it to dog!";
        CLevelSpecifics = m_l3Specifics;

    }


    public void LevelFour(){
        m_groundPlayer.transform.position = m_l4PlayerPosition.transform.position;
        m_l4Specifics.SetActive(true);
        m_l4Objects.SetActive(true);
        m_StartText.text = "Your friend needs a knife, take it from kitchen and give it to her at door!";
        m_InsText.text = "Your friend needs a knife, take it from kitchen and give it to her at house door!";
        CLevelSpecifics = m_l4Specifics;

    }

    public void LevelFive(){
        m_groundPlayer.transform.position = m_l5PlayerPosition.transform.position;
        m_l5Specifics.SetActive(true);
        m_l5Objects.SetActive(true);
        m_StartText.text = "Your oven is on fire, find Fire Extinguisher and put out fire!";
        m_InsText.text = "Find a Fire Extinguisher from corridor to lawn, take it and put out fire!";
        CLevelSpecifics = m_l5Specifics;
    }

    public void LevelSix(){
        m_groundPlayer.transform.position = m_l6PlayerPosition.transform.position;
        m_l6Specifics.SetActive(true);
        m_l6Objects.SetActive(true);
        // Level six is the only level that also hides an object when it loads.
        m_l6tableCover.SetActive(false);
        m_StartText.text = "Outdoor clothes are getting dirty, take them to washer and wash them!";
        m_InsText.text = "Get cover cloth of table in lawn, bring it to washer and wash it!";
        CLevelSpecifics = m_l6Specifics;

    }

    public void LevelSeven(){
        m_groundPlayer.transform.position = m_l7playerPosition.transform.position;
        m_l7Objects.SetActive(true);
        m_l7Specifics.SetActive(true);
        m_StartText.text = "Cook pasta for your kids!";
        m_InsText.text = "Go to kitchen, take pan from shelf, put it on Oven and Cook something great!";
        CLevelSpecifics = m_l7Specifics;
    }

    public void LevelEight(){
        m_groundPlayer.transform.position = m_l8playerPosition.transform.position;
        m_l8Specifics.SetActive(true);
        m_l8Objects.SetActive(true);
        m_StartText.text = "Your kids are hungry, bring them some food from kitchen!";
        m_InsText.text = "Go to Kitchen, find food there and bring it to kids!";
        CLevelSpecifics = m_l8Specifics;
    }

    public void LevelNine(){
        m_groundPlayer.transform.position = m_l9playerPosition.transform.position;
        m_l9Specifics.SetActive(true);
        m_l9Objects.SetActive(true);
        m_StartText.text = "Your friend needs some cheese, take it from kitchen and give it to her!";
        m_InsText.text = "Your friend needs some cheese, take it from kitchen and give it to her!";
        CLevelSpecifics = m_l9Specifics;
    }

    /// <summary>
    /// Uses the same texts as LevelFive but level ten's objects; Triggered records a fire object
    /// for both levels.
    /// </summary>
    public void LevelTen(){
        m_groundPlayer.transform.position = m_l10playerPosition.transform.position;
        m_l10Specifics.SetActive(true);
        m_l10Objects.SetActive(true);
        m_StartText.text = "Your oven is on fire, find Fire Extinguisher and put out fire!";
        m_InsText.text = "Find a Fire Extinguisher from corridor to lawn, take it and put out fire!";
        CLevelSpecifics = m_l10Specifics;
    }


 
    /// <summary>
    /// Called by successWait to take the HUD and m_CFPP off screen during the win sequence.
    /// </summary>
    void hidePlayerUI(){
        m_SecondaryHud.SetActive(false);
        m_CFPP.SetActive(false);
    }

    void showPlayerUI(){

        m_SecondaryHud.SetActive(true);
        m_CFPP.SetActive(true);

    }

    /// <summary>
    /// Hides m_CFPP and raises the isfailed flag on GameManagerMaster.
    /// </summary>
    void failwindow(){
        m_CFPP.SetActive(false);
        m_GameManager.GetComponent<GameManagerMaster>().isfailed = true;
    }


    /// <summary>
    /// Returns at once. The level is marked cleared three seconds later, and every call starts its
    /// own separate sequence.
    /// </summary>
    public void Success()
    {
        StartCoroutine(successWait());
    }

    /// <summary>
    /// Each specifics group holds a before state as child 0 and an after state as child 1, and the
    /// trigger swaps them. Level one, and any other value, has no branch, so nothing happens.
    /// </summary>
    public void Triggered(){
        if (LevelState.CurrentLevel == 2){
            m_l2Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l2Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (LevelState.CurrentLevel == 3){
            m_l3Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l3Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (LevelState.CurrentLevel == 4){
            m_l4Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l4Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (LevelState.CurrentLevel == 5){
            m_l5Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l5Specifics.transform.GetChild(1).gameObject.SetActive(true);
            // Child 1 of the after state is kept as the fire object, so other code can fetch it
            // through getFire.
            m_Fire = m_l5Specifics.transform.GetChild(1).transform.GetChild(1).gameObject;
        }

        else if (LevelState.CurrentLevel == 6){
            m_l6Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l6Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (LevelState.CurrentLevel == 7){
            m_l7Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l7Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (LevelState.CurrentLevel == 8){
            m_l8Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l8Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (LevelState.CurrentLevel == 9){
            m_l9Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l9Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (LevelState.CurrentLevel == 10){
            m_l10Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l10Specifics.transform.GetChild(1).gameObject.SetActive(true);
            // The same fire lookup as level five, using level ten's group.
            m_Fire = m_l10Specifics.transform.GetChild(1).transform.GetChild(1).gameObject;
        }
    }

    /// <summary>
    /// Returns null until Triggered has run in level five or ten.
    /// </summary>
    public GameObject getFire(){
        return m_Fire;
    }

    public GameObject getLevelSpecifics(){
        return CLevelSpecifics;
    }








    /// <summary>
    /// Clears the guide arrow, hides the controls, plays the effects, waits, and only then marks
    /// the level cleared.
    /// </summary>
    IEnumerator successWait()
    {
        LevelState.ArrowNotNeeded();
        hidePlayerUI();
        m_CFPP.SetActive(false);
        // Particles spawn 0.3 units back along world z from the player; for example, a player at
        // (2, 0, 5) gets them at (2, 0, 4.7).
        Instantiate(SuccessParticles, m_groundPlayer.transform.position - new Vector3(0f, 0f, 0.3f), Quaternion.identity);
        // Plays as a one-shot at 70% volume on the game manager's AudioSource, so it does not
        // replace that source's clip.
        m_GameManager.GetComponent<AudioSource>().PlayOneShot(SuccessAudio, 0.7f);
        // This is a scaled-time wait, so it stalls while Time.timeScale is 0 and the level stays
        // uncleared.
        yield return new WaitForSeconds(3);
        LevelState.MakelevelCleared();
   
    }

    /// <summary>
    /// Pauses the game by setting timeScale to 0, which also stops scaled-time waits, and hides
    /// m_CFPP.
    /// </summary>
    public void Tutorial()
    {
        Time.timeScale = 0.0f;
        m_CFPP.SetActive(false);
       
    }


    /// <summary>
    /// On a first run the wait is two seconds, and otherwise none. After that, a Tutorial value of
    /// 1 resumes play and sets up a kill goal in the level-one area, while anything else pauses
    /// through Tutorial.
    /// </summary>
    IEnumerator TutorialWait(){
        float waitTime = 0;
            
        // A missing key is treated the same as 0.
        if (!PlayerPrefs.HasKey("Tutorial") || PlayerPrefs.GetInt("Tutorial") == 0){
            waitTime = 2.0f;
        }
        yield return new WaitForSeconds(waitTime);
        if (PlayerPrefs.HasKey("Tutorial")){
            if (PlayerPrefs.GetInt("Tutorial") == 1){
                if (Time.timeScale == 0.0f){
                    Time.timeScale = 1.0f;
                }
                if (!m_CFPP.activeInHierarchy){
                    m_CFPP.SetActive(true);
                }
                // Setup only runs while the level-one objects are inactive, so a second pass just
                // resumes time and the controls.
                if (!m_l1Objects.activeInHierarchy){
                    readytoGo = true;
                    m_l1Objects.SetActive(true);
                    m_groundPlayer.transform.position =  m_l1playerPosition.transform.position; 
                    m_StartText.text = "Find and kill a  bad guy patrolling around Shopping Mall!";
                    m_totalKill = 1;
                    // Resets a static counter shared through LevelObjectsController before the
                    // popup is shown.
                    LevelObjectsController.mPeople = 0;
                    isSpawning = true;
                    m_GameManager.GetComponent<GameManagerMaster>().ShowStartPopUp();

                }
                
            }
            else if (PlayerPrefs.GetInt("Tutorial") == 0){
                Tutorial();
            }
        }
        else{
            Tutorial();
        }

      

    }
}
