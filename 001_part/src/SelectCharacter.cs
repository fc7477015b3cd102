/*
 * Builds the level from the static PlayerNumber slots that the pick screen filled. Awake
 * instantiates one prefab per slot up to selectPlayerNum, stores it in players at its aircraft
 * number minus one, and gives its moveairplane_NpcControlA the slot's position. Start hooks each
 * present aircraft's name-tag point into Name_tag_script. The first Update points currentPlayer
 * and the finish camera at slot 0 and reassigns the other slot positions. After that, the Changer
 * button cycles the followed aircraft through slots 0, 1 and 2, and SmoothFollow_FinishCam follows
 * currentPlayer's transform.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;

[System.Serializable]
public class SelectCharacter : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// Prefabs indexed by aircraft number minus one.
    /// </summary>
    public UnityEngine.GameObject[] players_prefab;
    
    /// <summary>
    /// Positions indexed by slot, not by aircraft number; Awake reads entries 0 to selectPlayerNum
    /// - 1.
    /// </summary>
    public UnityEngine.Transform[] playersPos;
    
    /// <summary>
    /// The followed aircraft; it is static, and SmoothFollow_FinishCam reads it every LateUpdate.
    /// </summary>
    public static UnityEngine.GameObject currentPlayer;
    
    public static object PlayerNum;
    
    /// <summary>
    /// Boxed total slot count (3 to 11) from the pick screen; because the field is typed object, it
    /// is compared through runtime operators.
    /// </summary>
    public static object selectPlayerNum;
    
    public static int StartPlayer;
    
    /// <summary>
    /// The followed player slot, 0, 1 or 2, advanced by each Changer press.
    /// </summary>
    private int flightPattern = 0;
    
    private int previousCharacter = 1;
    
    private int selectedCharacter = 1;
    
    /// <summary>
    /// Set at each aircraft number minus one that appears in the filled slots.
    /// </summary>
    private bool[] playerFlag = new bool[12];

    public UnityEngine.GameObject[] players;

    private bool InitializeFlg = true;
    
    /// <summary>
    /// Initial values until the pick screen's Start assigns a new array; -1 marks an empty slot.
    /// </summary>
    public static int[] PlayerNumber = new int[] {
            1,
            2,
            4,
            -1,
            -1,
            -1,
            -1,
            -1,
            -1,
            -1,
            -1,
            -1};
    
    public virtual void Awake()
    {
        StartPlayer = CopyValue.CurrentPlayer;
        // The CopyValue value is replaced at once, so the starting aircraft is always the one in
        // slot 0.
        StartPlayer = PlayerNumber[0];
        flightPattern = 0;
        selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
        int i = 0;
        // Every slot below selectPlayerNum must hold an aircraft number from 1 to 12, since -1
        // would give index -2 and throw.
        while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, selectPlayerNum))) {
            this.playerFlag[(PlayerNumber[i] - 1)] = true;
            i += 1;
        }
        
        i = 0;
        // Example: slots 4, 10 and 11 with selectPlayerNum 3 put aircraft 4 at playersPos[0] into
        // players[3], aircraft 10 at playersPos[1] into players[9], and aircraft 11 at
        // playersPos[2] into players[10]. checked makes the index subtraction throw on overflow
        // instead of wrapping.
        while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, selectPlayerNum))) {
            checked {
                this.players[PlayerNumber[i] - 1] = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.players_prefab[PlayerNumber[i] - 1], this.playersPos[i].position, this.playersPos[i].rotation)));
            }
            
            // Npc_pos is set by name at run time, so the component must expose a member with that
            // name.
            RuntimeServices.SetProperty(
                this.players[PlayerNumber[i] - 1].GetComponent(

                        typeof(moveairplane_NpcControlA)),
                                "Npc_pos",
                                this.playersPos[i]);
            i += 1;
        }
        
        // players is indexed by the aircraft number, so it needs 12 entries; playersPos by the slot.
        currentPlayer = this.players[this.selectedCharacter - 1];
        // The finish camera's currentTarget starts at slot 0's position.
        RuntimeServices.SetProperty(
                UnityEngine.GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"),
                "currentTarget",
                this.playersPos[0]);
    }
    
    public virtual void Start()
    {
        // players is indexed by aircraft number minus one, so players[0] is aircraft 1, and
        // unassigned entries test false and are skipped. Each aircraft uses its own child path:
        // Nametag_pos for aircraft 1 and Nametag_posN for aircraft N + 1.
        if (this.players[0]) {
            Name_tag_script.target0 = this.players[0].transform.Find("mover/Nametag_pos");
        }
        
        if (this.players[1]) {
            Name_tag_script.target1 = this.players[1].transform.Find("mover/Nametag_pos1");
        }
        
        if (this.players[2]) {
            Name_tag_script.target2 = this.players[2].transform.Find("mover/Nametag_pos2");
        }
        
        if (this.players[3]) {
            Name_tag_script.target3 = this.players[3].transform.Find("mover/Nametag_pos3");
        }
        
        if (this.players[4]) {
            Name_tag_script.target4 = this.players[4].transform.Find("mover/Nametag_pos4");
        }
        
        if (this.players[5]) {
            Name_tag_script.target5 = this.players[5].transform.Find("mover/Nametag_pos5");
        }
        
        if (this.players[6]) {
            Name_tag_script.target6 = this.players[6].transform.Find("mover/Nametag_pos6");
        }
        
        if (this.players[7]) {
            Name_tag_script.target7 = this.players[7].transform.Find("mover/Nametag_pos7");
        }
        
        if (this.players[8]) {
            Name_tag_script.target8 = this.players[8].transform.Find("mover/Nametag_pos8");
        }
        
        if (this.players[9]) {
            Name_tag_script.target9 = this.players[9].transform.Find("mover/Nametag_pos9");
        }
        
        if (this.players[10]) {
            Name_tag_script.target10 = this.players[10].transform.Find("mover/Nametag_pos10");
        }

        if (this.players[11]) {
            Name_tag_script.target11 = this.players[11].transform.Find("mover/Nametag_pos11");
        }
    }
    
    public virtual void Update()
    {
        // Runs once, on the first frame after Awake has spawned everything, and matches
        // flightPattern 0. Slot 0 is followed, the aircraft in slot 2 gets playersPos[1], and the
        // one in slot 1 gets playersPos[2], the reverse of what Awake set.
        if (this.InitializeFlg) {
            StartPlayer = PlayerNumber[0];
            selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
            currentPlayer = this.players[this.selectedCharacter - 1];
            RuntimeServices.SetProperty(
                UnityEngine.GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"),

                    "currentTarget",
                        this.playersPos[0]);
            RuntimeServices.SetProperty(
                this.players[PlayerNumber[2] - 1].GetComponent(
                            typeof(moveairplane_NpcControlA)),

                            "Npc_pos",
                                this.playersPos[1]);
            RuntimeServices.SetProperty(
                    this.players[PlayerNumber[1] - 1].GetComponent(

                            typeof(moveairplane_NpcControlA)),

                                    "Npc_pos",
                                            this.playersPos[2]);
            // Totals 5 and 7 set slots 3 to 4 or 3 to 6 to their own positions again; for 9 and
            // 11, the values from Awake stand.
            if (RuntimeServices.EqualityOperator(selectPlayerNum, 5)) {
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[3] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[3]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[4] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[4]);
            }
            
            if (RuntimeServices.EqualityOperator(selectPlayerNum, 7)) {
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[3] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[3]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[4] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[4]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[5] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[5]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[6] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                    this.playersPos[6]);
            }
            
            this.InitializeFlg = false;
        }
        
        // Each press moves the followed slot 0 → 1 → 2 → 0 and sets the camera target to that
        // slot's playersPos. After the first press, slot 2 gets position 1 and slot 0 gets
        // position 2. After the second, slot 0 gets position 1 and slot 1 gets position 2. The
        // third restores the first-frame layout.
        if (UnityEngine.Input.GetButtonDown("Changer")) {
            if (this.flightPattern == 0) {
                StartPlayer = PlayerNumber[1];
                selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                currentPlayer = this.players[this.selectedCharacter - 1];
                RuntimeServices.SetProperty(
                        UnityEngine.GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"),

                                "currentTarget",
                                        this.playersPos[1]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[2] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[1]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[0] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[2]);
                this.flightPattern = 1;
            }
            else if (this.flightPattern == 1) {
                StartPlayer = PlayerNumber[2];
                selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                currentPlayer = this.players[this.selectedCharacter - 1];
                RuntimeServices.SetProperty(
                        UnityEngine.GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"),

                                    "currentTarget",
                                            this.playersPos[2]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[0] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[1]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[1] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[2]);
                this.flightPattern = 2;
            }
            else if (this.flightPattern == 2) {
                StartPlayer = PlayerNumber[0];
                selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                currentPlayer = this.players[this.selectedCharacter - 1];
                RuntimeServices.SetProperty(
                        UnityEngine.GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"),

                                    "currentTarget",
                                            this.playersPos[0]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[2] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[1]);
                RuntimeServices.SetProperty(
                        this.players[PlayerNumber[1] - 1].GetComponent(

                                            typeof(moveairplane_NpcControlA)),

                                            "Npc_pos",
                                                this.playersPos[2]);
                this.flightPattern = 0;
            }
        }
    }
    
    public virtual void swap(object a, object b)
    {
        object c = null;
        c = a;
        a = b;
        b = c;
    }
    
    public virtual void Main()
    {
    }
}
