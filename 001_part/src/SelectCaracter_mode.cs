/*
 * Runs the aircraft pick screen that leads into level 1. Update starts Getkeycheck every frame:
 * the arrow keys step a count choice from 0 to 5, Z stores the aircraft under
 * CharSelectSmoothFollow.CurrentSelect into the next of three player slots, and X takes the last
 * pick back. OnGUI maps the count choice to a total slot count and writes it to
 * SelectCharacter.selectPlayerNum every frame. After three picks, one more Z fills the remaining
 * slots at random, sets SelectCharacter.PlayerNum and loads level 1, where SelectCharacter reads
 * the shared static PlayerNumber array.
 */
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;

[System.Serializable]
public class SelectCaracter_mode : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// Names indexed by aircraft number minus one, because OnGUI reads entry CurrentPlayer - 1.
    /// </summary>
    public string[] SelectTargetName;
    
    /// <summary>
    /// Icons indexed by CurrentSelect: a pick moves one into the picked row, and X moves it out to
    /// x 3000.
    /// </summary>
    public UnityEngine.GUITexture[] SelectTargetIcon;
    
    public UnityEngine.GUISkin gSkin;

    public UnityEngine.Texture2D backdrop;

    
    public UnityEngine.Texture2D backdrop2;

    public UnityEngine.Texture2D backdrop_LOAD;


    public UnityEngine.Texture2D button_start;

    
    public UnityEngine.Texture2D button_quit;

    
    public UnityEngine.Texture2D unitKeyconfig;

    
    /// <summary>
    /// One texture per count choice, indexed by CurrentSelectNum, so it needs at least six entries.
    /// </summary>
    public UnityEngine.Texture2D[] unitNumbers;
    
    /// <summary>
    /// Total slots to fill (3, 5, 7, 9 or 11), set in OnGUI from CurrentSelectNum and read by
    /// RndCharSelect.
    /// </summary>
    public static int selectNum = 0;
            
    bool isLoading = false;
        
    private int CurrentSelectNum;
    
    /// <summary>
    /// Availability per aircraft number, either CurrentSelect + 1 or a random 1 to 11; true means
    /// free, and a pick or a random draw clears it.
    /// </summary>
    private bool[] selectFlag = new bool[] {
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true};
        
    /// <summary>
    /// Player picks made so far, 0 to 3, which is also the next PlayerNumber slot to fill; it is
    /// static, so Start must reset it.
    /// </summary>
    public static int Num = 0;
    

    public virtual void Start()
    {
        // PlayerNumber is static and outlives scene loads, so it is rebuilt here: slots 0 to 2 get
        // aircraft 4, 10 and 11 until picks replace them, and -1 marks slots not filled yet.
        SelectCharacter.PlayerNumber = new int[] {
                4,
                10,
                11,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1};
        
        CurrentSelectNum = 0;
        Num = 0;
    }


    public virtual void Update()
    {
        // A coroutine body runs synchronously up to its first yield, so the keys are read on every
        // frame; each coroutine started here then waits and ends, with nothing after the wait.
        StartCoroutine_Auto(Getkeycheck());
    }

    public virtual void OnGUI()
    {
        if (gSkin) {
            UnityEngine.GUI.skin = gSkin;
        }
        else {
            UnityEngine.Debug.Log("StartMenuGUI : GUI Skin object missing!");
        }
        
        UnityEngine.GUIStyle gstyle = new UnityEngine.GUIStyle();
        gstyle.normal.background = backdrop;
        // A 4:3 area as tall as the screen: at 768 pixels high it is about 1021 wide.
        UnityEngine.Rect screen = new UnityEngine.Rect(
                0,
                0,
                UnityEngine.Screen.height * 1.33f,
                UnityEngine.Screen.height);
            
            UnityEngine.GUILayout.Label("SELECT CHARACTER");
            // The text is built with runtime operators: it shows " N " followed by the name at
            // index N - 1, so CurrentPlayer must be 1 or more.
            UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
                        new UnityEngine.Rect(
                                UnityEngine.Screen.width / 2 - 200,
                                UnityEngine.Screen.height / 2 - 200,
                                280,
                                240), RuntimeServices.InvokeBinaryOperator(
                                    "op_Addition",
                                    RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", " ", CharSelectSmoothFollow.CurrentPlayer), " "),
                                    this.SelectTargetName[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", CharSelectSmoothFollow.CurrentPlayer, 1))])}, typeof(UnityEngine.MonoBehaviour));
            UnityEngine.GUI.Label(new UnityEngine.Rect(
                    UnityEngine.Screen.width / 2 - 500,
                    32,
                    480,
                    240), this.unitKeyconfig);
            
            UnityEngine.GUI.Label(new UnityEngine.Rect(
                    UnityEngine.Screen.width / 2 - 500,
                    UnityEngine.Screen.height - 200,
                    480,
                    320), this.unitNumbers[CurrentSelectNum]);

        // Maps the count choice to total slots: choices 0 and 1 give 3, then 2 to 5 give 5, 7, 9
        // and 11. Three slots are player picks and RndCharSelect fills the rest.
        if (CurrentSelectNum == 0) {
            selectNum = 3;
        }
        else if (CurrentSelectNum == 1) {
            selectNum = 3;
        }
        else if (CurrentSelectNum == 2) {
            selectNum = 5;
        }
        else if (CurrentSelectNum == 3) {
            selectNum = 7;
        }
        else if (CurrentSelectNum == 4) {
            selectNum = 9;
        }
        else if (CurrentSelectNum == 5) {
            selectNum = 11;
        }
        // Written every frame, so the static value holds the last choice when level 1 loads.
        SelectCharacter.selectPlayerNum =selectNum;
        
        // Covers the screen with the load texture and draws the text in the skin's mainMenuTitle
        // style.
        if (isLoading) {
            gstyle.normal.background = backdrop_LOAD;
            UnityEngine.GUI.Label(screen, string.Empty, gstyle);
            UnityEngine.GUI.Label(
                    new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 110,
                        (UnityEngine.Screen.height / 2 - 60),
                        400,
                        70), "Loading...", "mainMenuTitle");
        }
    }
    
    public virtual System.Collections.IEnumerator Getkeycheck()
    {
            bool sq = true;
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow)) {
                CurrentSelectNum++;
            }
            
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow)) {
                CurrentSelectNum--;
            }
            
            // Wraps the choice: Up from 5 gives 0, and Down from 0 gives 5.
            if (CurrentSelectNum > 5) {
                CurrentSelectNum = 0;
            }
            else if (CurrentSelectNum < 0) {
                CurrentSelectNum = 5;
            }
            
            if (UnityEngine.Input.GetKeyDown("z")) {
                if (Num < 3) {
                    // The aircraft number is CurrentSelect + 1. A number already taken is ignored,
                    // so one aircraft can't fill two slots.
                    if (selectFlag[CharSelectSmoothFollow.CurrentSelect + 1] == sq) {
                        SelectCharacter.PlayerNumber[Num] = (CharSelectSmoothFollow.CurrentSelect + 1);
                        UnityEngine.Debug.Log(RuntimeServices.op_Addition("character2=", CharSelectSmoothFollow.CurrentSelect));
                        // Each pick's icon moves to a row at y -300, 200 pixels apart per slot: x
                        // -600, -400, then -200.
                        if (Num == 0) {
                            UnityEngine.Rect inset = SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
                            inset.x = (float)-600;
                            inset.y = (float)-300;
                            SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = inset;
                        }
                        else if (Num == 1) {
                            UnityEngine.Rect inset = SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
                            inset.x = (float)-400;
                            inset.y = (float)-300;
                            SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = inset;
                        }
                        else if (Num == 2) {
                            UnityEngine.Rect inset = SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
                            inset.x = (float)-200;
                            inset.y = (float)-300;
                            SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = inset;
                        }
                        
                        Num += 1;
                        selectFlag[CharSelectSmoothFollow.CurrentSelect + 1] = false;
                        
                    }
                }
                else {
                    // Order matters here: random slots are filled and PlayerNum is set before this
                    // component is destroyed. Num stays 3, and a new instance's Start resets it.
                    this.RndCharSelect();
                    isLoading = true;
                    UnityEngine.Application.LoadLevel(1);
                    SelectCharacter.PlayerNum = selectNum;
                    UnityEngine.Object.Destroy(this);
                }
            }
            else if (UnityEngine.Input.GetKeyDown("x")) {
                if (Num > 0) {
                    UnityEngine.Debug.Log(RuntimeServices.op_Addition("Num=", Num));
                }
                
                // The last pick is at Num - 1; with nothing chosen Num stays 0.
                if (Num > 0) {
                    Num -= 1;
                }
                
                // PlayerNumber holds aircraft numbers, so the icon index is the number minus one
                // while the flag uses the number itself. With Num already 0, slot 0 is still used,
                // and after Start it holds 4 until a pick replaces it.
                UnityEngine.Rect removedInset = SelectTargetIcon[SelectCharacter.PlayerNumber[Num] - 1].pixelInset;
                removedInset.x = (float)3000;
                removedInset.y = (float)-300;
                SelectTargetIcon[SelectCharacter.PlayerNumber[Num] - 1].pixelInset = removedInset;
                selectFlag[SelectCharacter.PlayerNumber[Num]] = true;
                
            }
            
            yield return new UnityEngine.WaitForSeconds((float)200);
        }
    
    public virtual void RndCharSelect()
    {
        // Slots 0 to 2 are the player picks, and this fills slots 3 to selectNum - 1. If the three
        // picks are in 1 to 11, 11 slots need 8 draws and 11 - 3 = 8 numbers stay free, so the
        // retry loop ends.
        for (int i = 3; i < SelectCaracter_mode.selectNum; i += 1) {
            while (true) {
                // Random.Range with integers excludes the upper bound, so this draws an aircraft
                // number, 1..11. The loop repeats until it finds a free flag.
                int RamdomNum = UnityEngine.Random.Range(1, 12);
                
                UnityEngine.Debug.Log(RuntimeServices.op_Addition("RandomRange=",RamdomNum));
                if (selectFlag[RamdomNum]) {
                    // Stored like the player picks, which are CurrentSelect + 1.
                    SelectCharacter.PlayerNumber[i] = RamdomNum;
                    selectFlag[RamdomNum] = false;
                    
                    break;
                }
                
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
