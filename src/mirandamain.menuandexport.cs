/*
 * Runs the main menu after login, loads the device catalogue, and holds part of the main scene's
 * export tools. mirandamainmenu reads the static state left by the login class, writes the licence
 * text, and hides the editors for player statuses. Its Update runs an optional sub-user login by
 * calling xyz.checksubuser and then polling xyz.phase21 and phase27 each frame for the server
 * answers, which can turn the editor panels back on. misystems asks xyz for the device list, turns
 * each record into an RTPrefab with a preview texture and a GameObject carrying a midevice, and
 * gives spawned instances an msystem that is filled once request 19 completes. The mirandamain
 * part picks where a selected device's program goes (a Micro:bit drive, a save dialog, or a path
 * under a shell folder), stores that path with a countdown for Update, opens the Scratch export
 * and import dialogs, and replaces meshes with convex hulls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Text;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;
using Siccity.GLTFUtility;
using XenStudio.UI;
using GK;
using TMPro;
using System.IO.Compression;
using RLD;
using SimpleFileBrowser;


/// <summary>
/// Menu behaviour that passes its choices to later scenes through static fields, because instance
/// state does not outlive SceneManager.LoadScene.
/// </summary>
public class mirandamainmenu : MonoBehaviour
{
    public GameObject startingpanel;
    public GameObject fullscreenbutton;
    public xyz xyz;
    /// <summary>
    /// onleveleditor sets 0, onplay sets 1 and ondeviceeditor sets 2. The first two load the same
    /// scene index 3, so this value is what tells them apart.
    /// </summary>
    public static int mode;
    public GameObject sceneeditorpanel;
    public GameObject deviceeditorpanel;
    public GameObject setupbutton;
    public InputField muif;
    public InputField mualiasif;
    public Text licenceinfos;
    public Text versioninfo;
    /// <summary>
    /// insublogin is true while a sub-user check is pending and sublogged once it has finished.
    /// Update uses the pair to start the login only once and to hold back pleaseselectmode until it
    /// is done.
    /// </summary>
    bool insublogin = false;
    bool sublogged = false;

    /// <summary>
    /// Cleared in Start and filled from the two input fields only by onplay.
    /// </summary>
    public static string multiusercode = "";
    public static string multiuserdisplayname = "";

    /// <summary>
    /// Holds the text after the "*OKI" prefix of a successful request 21 answer. Start shows the
    /// renewal reminder only while it is null or empty.
    /// </summary>
    public static string subuserid;
    static string subusername;

    /// <summary>
    /// Sub-user rights taken from the fields of a request 27 answer. Start resets all three to
    /// empty on every menu visit.
    /// </summary>
    public static string subuservisiblescenes;
    public static string subusercanuseeditor;
    public static string subusercanusedeviceeditor;

    public void onquit()
    {
        // The session is closed before the scene change, because this object is destroyed when
        // scene 1 loads.
        xyz.sessiondisconnect();
        SceneManager.LoadScene(1);
    }

    public void onfullscreenmode()
    {
        Screen.fullScreen = !Screen.fullScreen;
    }

    public void onleveleditor()
    {
        mode = 0;
        startingpanel.SetActive(true);
        SceneManager.LoadScene(3);
    }

    public void ondeviceeditor()
    {
        // Access needs status "2" either on the user or on the main user. Otherwise the message
        // box offers a link button and the method returns without touching mode or loading a
        // scene.
        if (login.mirandauserstatus != "2" && login.mirandamainuserstatus != "2")
        {
            EasyMessageBox.Show(language.gettranslation("Vous devez disposer d'une licence Premium pour accéder à l'éditeur de systèmes"), null, null, null, false, null, "Ok", null, null, language.gettranslation("En savoir plus sur les versions"), delegate ()
            {
                if (language.newlang == "fr") Application.OpenURL("http://miranda.example?lang=fr");
                else Application.OpenURL("http://miranda.example");
            });
            return;
        }
        mode = 2;
        startingpanel.SetActive(true);
        SceneManager.LoadScene(4);
    }

    public void onplay()
    {
        // Copied into statics so the code and display name typed here are still available after
        // scene 3 loads.
        multiusercode = muif.text;
        multiuserdisplayname = mualiasif.text;
        mode = 1;
        startingpanel.SetActive(true);
        SceneManager.LoadScene(3);
    }

    public void setup()
    {
        SceneManager.LoadScene(5);
    }
    // Start is called before the first frame update
    void Start()
    {
        versioninfo.text = Application.version;
        multiuserdisplayname = "";
        multiusercode = "";
        // The full name may carry a suffix "::" followed by a date laid out as YYYY-MM-DD. It is
        // read from fixed offsets 0-3, 5-6 and 8-9, and the suffix is stripped from the stored
        // name.
        int idx = login.mirandafullname.IndexOf("::");
        if (idx >= 0)
        {
            string dt = login.mirandafullname.Substring(idx + 2);
            login.mirandafullname = login.mirandafullname.Substring(0, idx);
            int yr=-1, mo=-1, da = -1;
            int.TryParse(dt.Substring(0, 4), out yr);
            int.TryParse(dt.Substring(5, 2), out mo);
            int.TryParse(dt.Substring(8, 2), out da);
            System.DateTime dv = new System.DateTime(yr, mo, da);
            System.DateTime now = System.DateTime.Today;
            // Subtracting today from the expiry date gives the days left. This goes negative once
            // the licence has expired.
            TimeSpan ts = dv - now;
            // Both flags are still false when Start runs, so in practice the reminder depends only
            // on there being no last connection code.
            if (sublogged || insublogin || login.lastconnectioncode == null || login.lastconnectioncode.Length <= 0)
            {
                // Any value under 50 triggers it, including negative ones. With 12 days left the
                // box reads the translated text followed by "12 jours" and offers a renewal mail
                // button.
                if (ts.Days < 50)
                {
                    if (subuserid == null || subuserid.Length == 0)
                    {
                        EasyMessageBox.Show(language.gettranslation("Votre licence est encore active pour")+" "+ts.Days.ToString()+" jours", null, null, null, false, null, "OK", null, null, language.gettranslation("Demande de renouvellement"), delegate ()
                        {
                            Application.OpenURL("mailto:contact@vendor.example?subject=miranda renewal&body=");
                        });
                    }
                }
            }
        }
            subuservisiblescenes = "";
        subusercanuseeditor = "";
        subusercanusedeviceeditor = "";

        // A status whose first character is 5 or 6 hides both editors and the setup button.
        // Substring(0,1) requires a non-empty status. Request 27 can later re-enable the panels
        // for a sub-user.
        if (login.mirandauserstatus.Substring(0,1) == "5" || login.mirandauserstatus.Substring(0, 1) == "6")
        {
            sceneeditorpanel.SetActive(false);
            deviceeditorpanel.SetActive(false);
            setupbutton.SetActive(false);
        }
        else
        {
            sceneeditorpanel.SetActive(true);
            deviceeditorpanel.SetActive(true);
            setupbutton.SetActive(true);
        }
        language.oldlang = "fr";

        // Kept hidden while the menu is shown. Each mode handler makes it visible just before
        // loading its scene.
        startingpanel.SetActive(false);

        licenceinfos.text = language.gettranslation("Licence accordée à") + " ";
        licenceinfos.text += login.mirandafullname == "" ? login.mirandausername + " " : login.mirandafullname + " ";
        // Only the exact strings "2", "3" and "5" match a case. Every other status falls to
        // default, which appends everything after the first two characters. For example "4x12"
        // appends "12" to the robot edition label, and a status starting with any other digit uses
        // the player label.
        switch (login.mirandauserstatus)
        {
            case "2":
                licenceinfos.text += language.gettranslation("Edition Premium");
                break;
            case "3":
                licenceinfos.text += language.gettranslation("Edition Standard");
                break;
            case "5":
                licenceinfos.text += language.gettranslation("Mode Player");
                break;
            default:
                if (login.mirandauserstatus.Substring(0, 1) == "4")
                {
                    licenceinfos.text += language.gettranslation("Edition Un robot") + ", " + login.mirandauserstatus.Substring(2);
                }
                else
                {
                    licenceinfos.text += language.gettranslation("Mode Player Un robot") + ", " + login.mirandauserstatus.Substring(2);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A mode requested by login is honoured only after the sub-user step is over. Modes "1"
        // and "3" also require their panel to be active, so sub-user rights are respected. The
        // request is cleared so it fires once.
        if (login.pleaseselectmode != null && sublogged)
        {
            switch (login.pleaseselectmode)
            {
                case "2":
                    onplay();
                    break;
                case "1":
                    if (sceneeditorpanel.activeSelf) onleveleditor();
                    break;
                case "3":
                    if (deviceeditorpanel.activeSelf) ondeviceeditor();
                    break;
            }

            login.pleaseselectmode = null;
        }
        // Starts the sub-user login when a connection code exists. Setting insublogin stops this
        // block from running again on the next frame. Stored credentials are sent straight away;
        // otherwise a two-field box asks for them.
        if (!sublogged && !insublogin && login.lastconnectioncode != null && login.lastconnectioncode.Length > 0)
        {
            // Cleared first so that a refused attempt leaves no id from an earlier login.
            subuserid = "";
            insublogin = true;
            if (login.connectionpassword != null && login.connectionpassword.Length > 0 && login.connectionusername != null && login.connectionusername.Length > 0)
            {
                subusername = login.connectionusername;
                xyz.checksubuser(login.mirandauserid, login.connectionusername, login.connectionpassword);
            }
            else
            {
                if (language.newlang == "fr")
                {
                    // The French and English boxes differ only in their labels. Cancel closes the
                    // session and returns to scene 1, while OK passes both fields to checksubuser
                    // and remembers the name for the group test.
                    EasyMessageBox.Show("",
                   null, null, null, false, null, "OK", null, null, "Annuler", delegate ()
                   {
                       xyz.sessiondisconnect();
                       SceneManager.LoadScene(1);
                   }
                    , null, null, null, null, null, false, "Nom d'utilisateur", "Mot de passe",
                    delegate (string x1, string x2)
                    {
                        subusername = x1;
                        xyz.checksubuser(login.mirandauserid, x1, x2);
                    }
                   );
                }
                else
                {
                    EasyMessageBox.Show("",
                   null, null, null, false, null, "OK", null, null, "Cancel", delegate ()
                   {
                       xyz.sessiondisconnect();
                       SceneManager.LoadScene(1);
                   }
                    , null, null, null, null, null, false, "User Name", "Password",
                    delegate (string x1, string x2)
                    {
                        subusername = x1;
                        xyz.checksubuser(login.mirandauserid, x1, x2);
                    }
                   );
                }
            }
        }

        // Phase 3 means the request 27 (group properties) answer has arrived. The phase is reset
        // to 0 so it is handled once. With "*OKI$a,b$1$0", scenes become "a,b", the scene editor
        // panel is shown, and the device editor panel keeps its state.
        if (xyz.phase27 == 3)
        {
            xyz.phase27 = 0;
            if (xyz.answer27.Length >= 6)
            {
                if (xyz.answer27.Substring(0, 4) == "*OKI")
                {
                    string[] parms = xyz.answer27.Split('$');
                    if (parms.Length >= 4)
                    {
                        subuservisiblescenes = parms[1];
                        subusercanuseeditor = parms[2];
                        if (subusercanuseeditor == "1") sceneeditorpanel.SetActive(true);
                        subusercanusedeviceeditor = parms[3];
                        if (subusercanusedeviceeditor == "1") deviceeditorpanel.SetActive(true);
                    }
                }
            }
            // Set even when the answer is refused or too short, so a failed group query still ends
            // the login, keeping the rights Start cleared.
            sublogged = true;
        }

        if (xyz.phase21 == 3)
        {
            xyz.phase21 = 0;
            // Clearing insublogin without setting sublogged makes a refused login prompt again on
            // the next frame. Refused stored credentials are forgotten, so the prompt asks for others.
            insublogin = false;
            // Fewer than 6 characters, or no "*OKI" prefix, counts as refusal.
            if (xyz.answer21.Length < 6 || xyz.answer21.Substring(0, 4) != "*OKI") login.connectionpassword = "";
            if (xyz.answer21.Length >= 6)
            {
                if (xyz.answer21.Substring(0, 4) == "*OKI")
                {
                    // The id is everything from index 5 on, that is, after "*OKI" and one
                    // separator character.
                    subuserid = xyz.answer21.Substring(5);
                    // A name of the form group:user, such as "lab:ann", sends group "lab" to
                    // request 27 and lets that answer finish the login. idx > 0 means a leading
                    // colon counts as no group.
                    int idx = subusername.IndexOf(':');
                    if (idx > 0)
                    {
                        string grpname=subusername.Substring(0, idx);
                        insublogin = true; // no new login while the group answer is pending
                        xyz.getgrpprops(login.mirandauserid, grpname);
                    }
                    else
                    {
                        // A name without a group finishes the login at once, with no rights
                        // fetched.
                        sublogged = true;
                    }
                }
            }
        }
    }
}
/// <summary>
/// Keeps the editor's device catalogue in static arrays and lists that share one index per device.
/// </summary>
public class misystems : MonoBehaviour
{
    public xyz xyz;

    /// <summary>
    /// Grows by one slot for each accepted record. ids, userids and catnames are appended in the
    /// same step, so index i refers to the same device in all four.
    /// </summary>
    public static RTPrefab[] prefabs;
    public GameObject lastspawned;
    public static List<string> ids = new List<string>();
    public static List<string> userids = new List<string>();
    public static List<string> catnames = new List<string>();

    public mirandamain MM;

    // Start is called before the first frame update
    void Start()
    {
        // Static data outlives scene loads, so it is reset here before the new request repopulates
        // it.
        prefabs = null;
        ids = new List<string>();
        userids = new List<string>();
        catnames = new List<string>();
        // The catalogue of the signed-in user, with the shared devices.
        load(login.mirandauserid);
    }

    /// <summary>
    /// Only sends the request. The list comes back later through phase20 in Update and goes to
    /// doload. The return value is always 0.
    /// </summary>
    public int load(string user)
    {
        xyz.getdeviceslistwithsharingread(user, true);
        return 0;
    }

    /// <summary>
    /// Matches an instance to the catalogue by its name with "(Clone)" removed, for example
    /// "Robot(Clone)" becomes "Robot". prefabs must already be loaded. The first match gets an
    /// msystem if it has none, its device file is requested, and the instance is remembered for
    /// Update. Returns -1 when no prefab matches.
    /// </summary>
    public int spawn(GameObject o)
    {
        int i;
        string ss = o.name;
        int idx = ss.IndexOf("(Clone)");
        if (idx >= 0)
        {
            ss = ss.Substring(0, idx);
        }
        for (i = 0; i < prefabs.Length; i++)
        {
            if (prefabs[i].UnityPrefab.name == ss)
            {
                // The instance becomes a system of the scene, named after the device; its file is loaded into it (Update).
                if (!o.GetComponent<msystem>())
                {
                    msystem m = o.AddComponent<msystem>();
                    m.displayname = m.internalname = ss;
                }
                xyz.loaddevice(ss, -1);
                // Only one spawn can be pending. A second spawn before the file arrives replaces
                // this reference, and the file then goes to the newer instance.
                lastspawned = o;
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Records are split on ';' and fields on '%'. Records with fewer than 6 fields are skipped.
    /// Field 0 is the device name, 2 the user id, 3 the numeric device id, 4 the category and 5 the
    /// compressed preview. Always returns 0.
    /// </summary>
    public int doload(string answer)
    {
        {
            string[] ans = answer.Split(';');
            for (int i = 0; i < ans.Length; i++)
            {
                string[] items = ans[i].Split('%');
                if (items.Length >= 6)
                {
                    if (prefabs == null)
                    { prefabs = new RTPrefab[1]; }
                    else
                    {
                        System.Array.Resize(ref prefabs, prefabs.Length + 1);
                    }
                    ids.Add(items[3]);
                    userids.Add(items[2]);
                    catnames.Add(items[4]);
                    string ss = items[5];
                    // Each loop step sets _LibIndex, so the search moves the library selection. It
                    // stops on the category's library if found. When none matches the loop runs to
                    // the end and a library with that name is created.
                    int nln=MonoSingleton<RTPrefabLibDb>.Get.NumLibs;
                    int j;
                    for (j=0; j<nln;j++)
                    {
                        MonoSingleton<RTPrefabLibDb>.Get._LibIndex=j;
                        if (items[4]== MonoSingleton<RTPrefabLibDb>.Get.Lib.Name) break;
                    }

                    if (j==nln)
                    {
                        MonoSingleton<RTPrefabLibDb>.Get.CreateLib(items[4]);
                    }

                    prefabs[prefabs.Length - 1] = new RTPrefab();
                    Texture2D tex=null;
                    if (ss.Length > 0)
                    {
                        ss = CompressString.StringCompressor.DecompressString(ss);
                        int k;
                        int l = ss.Length;
                        // After decompression each pixel is 6 hex digits, RRGGBB,
                        // and alpha is forced to 255. A 100x100 preview needs 10000 pixels, so
                        // 60000 characters.
                        Color32[] cols = new Color32[l / 6];
                        for (k = 0; k < l; k += 6)
                        {
                            byte rr = System.Convert.ToByte(ss.Substring(k, 2), 16);
                            byte gg = System.Convert.ToByte(ss.Substring(k + 2, 2), 16);
                            byte bb = System.Convert.ToByte(ss.Substring(k + 4, 2), 16);
                            cols[k / 6] = new Color32(rr, gg, bb, 255);
                        }
                        tex = new Texture2D(100, 100);
                        tex.SetPixels32(cols);
                        tex.Apply();
                    }
                    else
                    {
                        // A record with no preview gets a blank 100x100 texture, so tex is never
                        // null past this point.
                        tex = new Texture2D(100, 100);
                    }
                    if (tex)
                    {
                        prefabs[prefabs.Length - 1].PreviewTexture = tex;
                        prefabs[prefabs.Length - 1].PreviewSprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    }
                    // The new empty GameObject is named after the device, and spawn compares
                    // instance names against that name. The midevice on it carries the name and
                    // id.
                    prefabs[prefabs.Length - 1].UnityPrefab = new GameObject(items[0]);
                    if (prefabs[prefabs.Length - 1].UnityPrefab)
                    {
                        midevice md = prefabs[prefabs.Length - 1].UnityPrefab.AddComponent<midevice>();
                        if (md)
                        {
                            md.devicename = items[0];
                            // int.Parse throws on a non-numeric id, which stops the loop and
                            // leaves later records unread.
                            md.deviceid = int.Parse(items[3]);
                        }
                    }
                }
            }
        }
        return 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The device list (request 20) goes to doload; the file of a spawned device (request 19) to its msystem.
        if (xyz.phase20 == 3) { xyz.phase20 = 0; doload(xyz.answer20.Substring(5)); }
        // Phase 4 with a remembered instance hands the received file to its msystem, reading from
        // position 0. The instance is then forgotten, so one spawn gets exactly one file.
        if (xyz.phase19 == 4 && lastspawned)
        {
            xyz.phase19 = 0;
            int pos = 0;
            msystem m = lastspawned.GetComponent<msystem>();
            if (m && xyz.data19 != null) m.load(xyz.data19, ref pos);
            lastspawned = null;
        }
    }
}
/// <summary>
/// Holds only a name; its Start and Update are empty.
/// </summary>
public class misubdevice : MonoBehaviour
{
    public string subdevicename;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
public partial class mirandamain : MonoBehaviour
{
    static List<GameObject> loadedcustomdevices = new List<GameObject>();
    /// <summary>
    /// The export, send and import actions do nothing unless exactly one object is selected.
    /// </summary>
    public static List<GameObject> selectedObjects = new List<GameObject>();
    public static int unity = 0;
    public static int pleasehidecustom = -1;

    System.Collections.Generic.List<string> lddoptions = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> sddoptions = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> lddoptions2 = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> sddoptions2 = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> lddoptions3 = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> sddoptions3 = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> lddoptions4 = new System.Collections.Generic.List<string>();

    System.Collections.Generic.List<int> customdevicesids = new System.Collections.Generic.List<int>();
    System.Collections.Generic.List<int> mediasids = new System.Collections.Generic.List<int>();

    static int fileversion = 13;
    static int progfileversion = 1;

    public static int maxremoteclient = 8;

    /// <summary>
    /// Indices into msgs, used as the title argument of showmsg.
    /// </summary>
    static int MSG_LOADOK = 0;
    static int MSG_SAVEOK = 1;
    static int MSG_LOADERR = 2;
    static int MSG_SAVEERR = 3;
    static int MSG_LOADING = 4;
    static int MSG_SAVING = 5;
    static int MSG_CLONEOK = 6;
    static int MSG_DELETING = 7;
    static int MSG_DELETEOK = 8;
    static int MSG_DELETEERR = 9;
    static int MSG_REALUPLOADING = 10;
    static int MSG_REALUPLOADOK = 11;
    static int MSG_REALUPLOADERR = 12;

    /// <summary>
    /// One row per remote client, up to maxremoteclient rows of 41 bytes each. lastsentkeystats is
    /// a single row of the same width.
    /// </summary>
    public static byte[,] remotekeystats = new byte[maxremoteclient, 41];

    public static byte[] lastsentkeystats = new byte[41];

    string remotesessionstat = "1";
    int remoterefreshdelay = 20;
    int remoteclientdeltatime = 20;

    int loaddlgmode = 1;
    int savedlgmode = 1;

    bool pleasehidesaveiospasparent = true;

    string remoteserver = "127.0.0.1";

    public static bool scenechanged = false;

    string lastsavescenefilename = "";
    string lastsaveprogfilename = "";

    List<byte[]> undos = new List<byte[]>();
    int maxundostacklen = 16;
    public static bool playmodeisrun = false;

    public static int networkkeyframedelay = 1000;

    /// <summary>
    /// Its signature matches the FileBrowser save callback, so it serves both as the dialog result
    /// and for a detected drive. Only path is used.
    /// </summary>
    public void dosendtoreal(string path, bool exist, bool delete, bool ro, int id)
    {
        pleasedosendreal = path;
        showmsg(msgs[MSG_REALUPLOADING], 0f, language.gettranslation("Le programme est téléchargé vers la carte Micro:bit et démarrera dés le transfert terminé"));
        // The upload is not done here. The path and a countdown of 10 are stored, and Update
        // picks them up.
        _pleasedosendreal = 10;
    }

    /// <summary>
    /// First collects every drive whose label starts with "MICROBIT" (ordinal compare). Only when
    /// none is found does it take the first ready, removable, FAT-formatted drive. Returns an empty
    /// array when neither search finds a drive.
    /// </summary>
    static DriveInfo[] getMicrobitDrives()
    {
        DriveInfo[] diList = DriveInfo.GetDrives();

        List<DriveInfo> microbitDrives = new List<DriveInfo>();

        foreach (DriveInfo di in diList)
        {
            if (getVolumeLabel(di).StartsWith("MICROBIT", StringComparison.Ordinal))
                microbitDrives.Add(di);
        }

        if (microbitDrives.Count == 0)
        {
            // Look for any partially plugged MBED device (such as mbed enabled LPC11U24)
            foreach (DriveInfo di in diList)
            {
                if (di.DriveType == System.IO.DriveType.Removable && di.IsReady && di.DriveFormat == "FAT")
                {
                    microbitDrives.Add(di);
                    break;
                }
            }
        }
        return microbitDrives.ToArray();
    }

    static string getVolumeLabel(DriveInfo di)
    {
        // A label that cannot be read becomes "", which never matches the label prefix.
        try
        {
            return di.VolumeLabel;
        }
        catch (System.IO.IOException)
        {
            return "";
        }
        catch (UnauthorizedAccessException)
        {
            return "";
        }
        catch (System.Security.SecurityException)
        {
            return "";
        }
    }

    static string getSpecialFolder(int folderId)
    {
        StringBuilder path = new StringBuilder(1024);

        // A zero return from the shell call gives "", and callers then skip the export. The buffer
        // holds up to 1024 characters.
        if (SHGetSpecialFolderPath(IntPtr.Zero, path, folderId, 1) == 0)
            return "";

        return path.ToString();
    }

    public void sendtoreal()
    {
        // The two checks below are independent. An mbot system or an Arduino-category device gets
        // a C file path, and a device named Codok or Maqueen targets the Micro:bit. One object can
        // satisfy both.
        if (selectedObjects.Count == 1)
        {
            midevice md = selectedObjects[0].GetComponent<midevice>();
            msystem ms = selectedObjects[0].GetComponent<msystem>();
            if ((ms && (ms.internalname == "mbot.mbot" || ms.internalname == "Mbot")) || (md && md.catname=="Arduino"))
            {
                interpretor r=selectedObjects[0].GetComponent<interpretor>();
                string path=mirandamain.getSpecialFolder(0x28);
                if (path != "")
                {
                    // The separators are backslashes, so this path assumes a Windows folder
                    // layout.
                    path = path + "\\Downloads\\mirandatoarduino.c";
                    dosendtoreal2(path, false, false, false, -1);
                }
            }
            if (md)
            {
                if (md.devicename == "Codok" ||
                    md.devicename == "Maqueen")
                {
                    interpretor r = selectedObjects[0].GetComponent<interpretor>();
                    DriveInfo[] dis = getMicrobitDrives();
                    // With no board drive detected, the user chooses the file. iseditor.disable is
                    // set before the dialog opens, and the result arrives through dosendtoreal or
                    // cancelsendtoreal.
                    if (dis.Length == 0)
                    {
                        string[] exts = new string[2];
                        exts[0] = ".hex";
                        exts[1] = ".py";
                        FileBrowser.reset();
                        FileBrowserHelpers.Mode = FileBrowser.PickMode.Save;
                        FileBrowser.Mode = FileBrowser.PickMode.Save;
                        FileBrowser.SetFilters(false, exts);
                        FileBrowser.lang = language.newlang;
                        iseditor.disable = true;
                        FileBrowser.ShowSaveDialog(dosendtoreal, cancelsendtoreal, false, null, language.gettranslation("Export d'un programme pour Microbit"), language.gettranslation("Sélectionner"), language.gettranslation("Annuler"), "");
                    }
                    else
                    {
                        // DriveInfo converts to its drive name, so a drive "E:\" gives
                        // "E:\/frommiranda.hex".
                        string path1 = dis[0] + "/frommiranda.hex";
                        dosendtoreal(path1, false, false, false, 0);
                     }
                }
            }
        }
    }
    /// <summary>
    /// Same target choice as sendtoreal. Only the Micro:bit route differs, going to the python
    /// variant, while the Arduino route still ends in dosendtoreal2.
    /// </summary>
    public void sendtorealpython()
    {
        if (selectedObjects.Count == 1)
        {
            midevice md = selectedObjects[0].GetComponent<midevice>();
            msystem ms = selectedObjects[0].GetComponent<msystem>();
            interpretor r = selectedObjects[0].GetComponent<interpretor>();
            if ((ms && (ms.internalname == "mbot.mbot" || ms.internalname == "Mbot")) || (md && md.catname=="Arduino"))
            {
                string path = mirandamain.getSpecialFolder(0x28);
                if (path != "")
                {
                    path = path + "\\Downloads\\mirandatoarduino.c";
                    dosendtoreal2(path, false, false, false, -1);
                }
            }
            if (md)
            {
                if (md.devicename == "Codok" ||
                    md.devicename == "Maqueen" )
                {
                    DriveInfo[] dis = getMicrobitDrives();
                    if (dis.Length == 0)
                    {
                        string[] exts = new string[2];
                        exts[0] = ".hex";
                        exts[1] = ".py";
                        FileBrowser.reset();
                        FileBrowserHelpers.Mode = FileBrowser.PickMode.Save;
                        FileBrowser.Mode = FileBrowser.PickMode.Save;
                        FileBrowser.SetFilters(false, exts);
                        FileBrowser.lang = language.newlang;
                        iseditor.disable = true;
                        FileBrowser.ShowSaveDialog(dosendtorealpython, cancelsendtorealpython, false, null, language.gettranslation("Export d'un programme pour Microbit"), language.gettranslation("Sélectionner"), language.gettranslation("Annuler"), "");
                    }
                    else
                    {
                        string path1 = dis[0] + "/frommiranda.hex";
                        dosendtorealpython(path1, false, false, false, 0);
                    }

                }
            }
        }
    }
    /// <summary>
    /// Shares pleasedosendreal and its countdown with dosendtoreal but shows no extra text. A call
    /// before Update consumes the countdown replaces the earlier path.
    /// </summary>
    public void dosendtoreal2(string path, bool exist, bool delete, bool ro, int id)
    {
        pleasedosendreal = path;
        showmsg(msgs[MSG_REALUPLOADING], 0f, "");
        _pleasedosendreal = 10;
    }

    /// <summary>
    /// Uses its own path and countdown fields, so a pending python upload and a pending hex upload
    /// do not overwrite each other.
    /// </summary>
    public void dosendtorealpython(string path, bool exist, bool delete, bool ro, int id)
    {
        pleasedosendrealpython = path;
        showmsg(msgs[MSG_REALUPLOADING], 0f, language.gettranslation("Le programme est téléchargé vers la carte Micro:bit et démarrera dés le transfert terminé"));
        _pleasedosendrealpython = 10;
    }
    public void export()
    {
        if (selectedObjects.Count == 1)
        {
            msystem ms = selectedObjects[0].GetComponent<msystem>();
            if (ms)
            {
                string[] exts;
                // Only the exact internal name "mbot.mbot" offers .json beside .ics.
                if (ms.internalname == "mbot.mbot")
                {
                    exts = new string[2];
                    exts[0] = ".ics";
                    exts[1] = ".json";
                }
                else
                {
                    exts = new string[1];
                    exts[0] = ".ics";
                }
                FileBrowser.reset();
                FileBrowserHelpers.Mode = FileBrowser.PickMode.Save;
                FileBrowser.Mode = FileBrowser.PickMode.Save;
                FileBrowser.SetFilters(false, exts);
                FileBrowser.lang = language.newlang;
                iseditor.disable = true;
                FileBrowser.ShowSaveDialog(doexport, cancelexport, false, null, language.gettranslation("Export d'un programme Scratch"), language.gettranslation("Sélectionner"), language.gettranslation("Annuler"), "");
            }
        }
    }

    /// <summary>
    /// Lets the user pick a single .ics file; doimport receives the chosen path and cancelimport a
    /// cancel.
    /// </summary>
    public void importscratchprog()
    {
        if (selectedObjects.Count == 1)
        {
            msystem ms = selectedObjects[0].GetComponent<msystem>();
            if (ms)
            {
                interpretor r = selectedObjects[0].GetComponent<interpretor>();
                string[] exts = new string[1];
                exts[0] = ".ics";
                FileBrowser.reset();
                FileBrowserHelpers.Mode = FileBrowser.PickMode.Save;
                FileBrowser.Mode = FileBrowser.PickMode.Save;
                FileBrowser.SetFilters(false, exts);
                FileBrowser.lang = language.newlang;
                iseditor.disable = true;
                FileBrowser.ShowLoadDialog(doimport, cancelimport, false, null, language.gettranslation("Import d'un programme Scratch"), language.gettranslation("Sélectionner"), language.gettranslation("Annuler"), "");
            }
        }
    }

    /// <summary>
    /// Replaces each mesh with the convex hull of its vertices, then recurses into every child. A
    /// hull calculation that throws leaves that object's mesh unchanged and does not stop the
    /// children from being processed.
    /// </summary>
    void toconvexhull(GameObject o)
    {
        MeshFilter mf = o.GetComponent<MeshFilter>();
        if (mf)
        {
            if (mf.mesh)
            {
                GK.ConvexHullCalculator c = new GK.ConvexHullCalculator();
                List<Vector3> convexHullVertices = new List<Vector3>();
                List<int> convexHullIndices = new List<int>();
                List<Vector3> convexHullNormals = new List<Vector3>();
                List<Vector3> originalPoints = new List<Vector3>();
                mf.mesh.GetVertices(originalPoints);
                try
                {
                    c.GenerateHull(originalPoints, true, ref convexHullVertices, ref convexHullIndices, ref convexHullNormals);
                    Mesh mesh1 = new Mesh();
                    mesh1.SetVertices(convexHullVertices);
                    mesh1.SetTriangles(convexHullIndices, 0);
                    mesh1.SetNormals(convexHullNormals);
                    o.GetComponent<MeshFilter>().sharedMesh = mesh1;
                }
                catch (System.Exception)
                {
                }
            }
        }
        int i;
        for (i = 0; i < o.transform.childCount; i++)
        {
            toconvexhull(o.transform.GetChild(i).gameObject);
        }
    }
}
