/*
 * Switches the language of on-screen labels and returns single translated strings, all from one
 * static table whose rows hold an integer id and the same text under seven language codes: fr, en,
 * cn, sp, cl, cr and pt. gettranslation takes a French string, finds its row and returns that
 * row's text in newlang. init finds every loaded Text and TMP_Text, matches each label against the
 * oldlang column of the table and rewrites it with the newlang column, falling back to English
 * when that entry is empty. Both read the static oldlang and newlang fields, so a caller sets them
 * before calling init, and init changes neither of them. Each instance also runs init from Start
 * and keeps a smoothed frame time that OnGUI draws as a yellow millisecond and frames-per-second
 * readout in the top-left corner.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// A MonoBehaviour, so Unity calls Start, Update and OnGUI on each instance. The translation
/// members and tables are static, so they work without any instance, and every enabled instance in
/// a scene runs init again from its own Start.
/// </summary>
public class language : MonoBehaviour {
    /// <summary>
    /// Code of the language the labels currently show; init compares every label with this column
    /// of each row. It has to be one of the seven codes, because for any other value init leaves
    /// source empty and rewrites nothing. init never updates it, so after a switch the caller has
    /// to copy newlang into it, or the next init will still look for labels in the previous
    /// language and match only texts that read the same in both.
    /// </summary>
    static public string oldlang="fr";
    /// <summary>
    /// Target language code, read by gettranslation and by init. With the default "fr" in both
    /// fields, the first init maps French to French, so labels found in the table get their own
    /// text back. An unknown code makes gettranslation return its French key unchanged and makes
    /// init write the English column, because dest then stays empty and takes the en fallback.
    /// </summary>
    static public string newlang="fr";

    public RawImage helpbutton;

    public Text[] allInputField;


    /// <summary>
    /// Every text this class writes passes through here; it returns its argument
    /// unchanged.
    /// </summary>
    static public string byebyemb(string s)
    {
        return s;
    }

    //---------------------
 

    static public string gettranslation(string s)
    {
        // Starts as the key itself, so a key that is not in the table, or a newlang outside the
        // seven cases, comes back as the same French text that was passed in.
        string ret = s;
        // Declared outside the loop because its value after the loop is the search result: the
        // index of the first row whose fr equals s, or langitems.Length when no row does.
        int u;

        // Linear scan over the fr column only, whatever oldlang holds, using ordinal and
        // case-sensitive string equality, so the key must be the exact French text with its
        // accents, spaces and punctuation. "Annuler" stops at index 8, the row with id 9, while
        // "annuler" or "Annuler " finds nothing. For the rows from id 10000 up, the key has to be
        // the whole multi-line string. When two rows share a fr text, the first one wins.
        for (u = 0; u < langitems.Length; u++) if (langitems[u].fr == s) break;
        // u equals Length only when the scan ran to the end without a match; an empty table takes
        // the same path.
        if (u != langitems.Length)
        {
            // Chooses the column for the target language. fr and en are returned as stored, while
            // the other five codes fall back to the en column when their own entry is null or
            // empty. Any other code matches no case, so ret keeps the French key.
            switch (language.newlang)
            {
                // Gives back text equal to the key, because the row was found by this same column.
                case "fr": ret = langitems[u].fr; break;
                // en is the fallback for the other languages, so it is returned as it is, with no
                // further fallback behind it.
                case "en": ret = langitems[u].en; break;
                // Worked example: id 181, "Echec de l'initialisation de la session multi
                // utilisateurs", has cn set to "", so the call returns the English "Online multi
                // users session initialization failed".
                case "cn": ret = langitems[u].cn; if (string.IsNullOrEmpty(ret)) ret = langitems[u].en; break;
                // For id 150, "Composante rouge", sp is left out of the initializer and so is
                // null. IsNullOrEmpty treats null like "", and the result is "Red component".
                case "sp": ret = langitems[u].sp; if (string.IsNullOrEmpty(ret)) ret = langitems[u].en; break;
                // For id 151, "Composante verte", cl is set to the empty string, so the result is
                // "Green component". Null entries and empty entries behave the same way here.
                case "cl": ret = langitems[u].cl; if (string.IsNullOrEmpty(ret)) ret = langitems[u].en; break;
                // For id 179, "Défini l'angle en degrés", cr is empty, so the result is the
                // English "Set angle (degrees)".
                case "cr": ret = langitems[u].cr; if (string.IsNullOrEmpty(ret)) ret = langitems[u].en; break;
                // For id 232, "Met le port", pt is empty, so the result is "Set port".
                case "pt": ret = langitems[u].pt; if (string.IsNullOrEmpty(ret)) ret = langitems[u].en; break;
            }
            // Passed through byebyemb only on the found path; the not-found branch below returns s
            // without this step.
            ret=byebyemb(ret);
        }
        else {
            // Logged as an error but not thrown, so the caller still gets a string: the unchanged
            // input. A null s also ends here, because every row sets fr. The log then reads "
            // can't be found in translations" and null is returned.
            Debug.LogError(s + " can't be found in translations");
        }
        // Either the entry for newlang, the English fallback, or on a miss the argument itself.
        return (ret);
    }


    //----------------------
    static public void init() {

        //find all texts gameobj, all and inactive
        Text[] ts = Resources.FindObjectsOfTypeAll<Text>();

        // i and u are shared by the id check and both label passes below; each loop sets them
        // again before use.
        int i, u;
        // Consistency check over every pair of rows, i before g. Its cost is quadratic in the row
        // count: for the 258 rows in the table that is 33,153 pairs, on every init call. It only
        // logs. It never changes the table and never stops the label passes that follow.
        for (i = 0; i < langitems.Length - 1; i++)
        {
            // g starts just after i, so each unordered pair is compared once and no row is
            // compared with itself.
            for (int g = i + 1; g < langitems.Length ; g++)
            {
                // Flags a pair when both rows have the same fr text, which would make
                // gettranslation reach only the first of them, or the same _i, or when row i has
                // an _i of 0. The zero test depends only on i, so such a row is logged once for
                // every row after it. The final row is only ever compared as g, so its own zero id
                // is not tested.
                if (
                   (langitems[i].fr == langitems[g].fr)
                || (langitems[i]._i == langitems[g]._i)
                || (langitems[i]._i == 0))
                {
                    // Uses Debug.Log rather than LogError, and the message is row i's French text
                    // alone. For a repeated _i, the log therefore shows the earlier row's text but
                    // neither the id nor the other row.
                    Debug.Log(langitems[i].fr);
                }
            }
        }

        //texts>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>

        for (i = 0; i < ts.Length; i++)
        {
            // Rows are tried in table order for each label, so the work is labels times rows, and
            // an earlier row takes precedence over a later one with the same text in the old
            // language.
            for (u = 0; u < langitems.Length; u++)
            {
                { //vérif
                    // source, dest and oldtext start empty for every row, so nothing left from the
                    // previous row can reach the comparison below.
                    string source = "";
                    // dest stays empty when newlang is not one of the seven codes, and the
                    // fallback further down then turns it into the English entry.
                    string dest = "";
                    string oldtext = "";

                    // All seven branches read the same label text. The tests only decide whether
                    // it is read at all, so for an oldlang outside the seven codes source stays ""
                    // and the match test below fails for every row.
                    if (language.oldlang == "fr") source = ts[i].text;
                    if (language.oldlang == "en") source = ts[i].text;
                    if (language.oldlang == "cn") source = ts[i].text;
                    if (language.oldlang == "sp") source = ts[i].text;
                    if (language.oldlang == "cl") source = ts[i].text;
                    if (language.oldlang == "cr") source = ts[i].text;
                    if (language.oldlang == "pt") source = ts[i].text;

                    // oldtext is the row's entry in the language the labels are assumed to show
                    // now. A row whose entry for that language is null or empty can never match,
                    // because source must be non-empty. Example: with oldlang "en", a label
                    // reading "Reset the simulation" matches id 72 before the identical English
                    // text of id 96, so id 72's entry for newlang is written.
                    if (language.oldlang == "fr") oldtext = langitems[u].fr;
                    if (language.oldlang == "en") oldtext = langitems[u].en;
                    if (language.oldlang == "cn") oldtext = langitems[u].cn;
                    if (language.oldlang == "sp") oldtext = langitems[u].sp;
                    if (language.oldlang == "cl") oldtext = langitems[u].cl;
                    if (language.oldlang == "cr") oldtext = langitems[u].cr;
                    // Entries are compared exactly, so extra spaces in a stored entry must also be
                    // in the label. The pt entry of id 17 starts with a space, and a label matches
                    // it only with that space.
                    if (language.oldlang == "pt") oldtext = langitems[u].pt;

                    // dest comes from the newlang column of the same row that oldtext was read
                    // from, so the label moves within one row, never across rows.
                    if (language.newlang == "fr") dest = langitems[u].fr;
                    if (language.newlang == "en") dest = langitems[u].en;
                    if (language.newlang == "cn") dest = langitems[u].cn;
                    if (language.newlang == "sp") dest = langitems[u].sp;
                    if (language.newlang == "cl") dest = langitems[u].cl;
                    if (language.newlang == "cr") dest = langitems[u].cr;
                    // Entries left out of an initializer are null here, not "", and the check on
                    // the next line handles both.
                    if (language.newlang == "pt") dest = langitems[u].pt;

                    // Same fallback as in gettranslation, but here it also covers fr and en, and
                    // an unknown newlang ends up here too. Example: switching from fr to cl turns
                    // "Composante verte" into "Green component". A later init with oldlang "cl"
                    // will not match that label on id 151, whose cl entry is empty, so the label
                    // stays in English.
                    if (string.IsNullOrEmpty(dest)) dest = langitems[u].en;

                    // The first matching row wins. The break stops the scan, so a label is
                    // rewritten at most once per init and cannot be chained through a second row
                    // in the same pass. An empty label, such as an input field's text, matches no
                    // row.
                    if (!string.IsNullOrEmpty(source) && source == oldtext)
                    {
                        // Writing through the component changes what it shows right away. The
                        // previous text is not kept anywhere, so going back needs another init
                        // with the two codes swapped.
                        ts[i].text = byebyemb(dest);
                        break;
                    }
                }
            }

        }

        //textsmesh>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
        TMPro.TMP_Text[] tsm = Resources.FindObjectsOfTypeAll<TMPro.TMP_Text>();

        // Second pass with the same logic as the Text pass, over the TextMeshPro components found
        // the same way, so one init call switches labels of either kind. A label that is both in a
        // Text list and a TMP list cannot exist, since each search returns components of its own
        // type.
        for (i = 0; i < tsm.Length; i++)
        {
            // Same first-match order as for Text. Example: with oldlang "en", a label reading "Set
            // port" is matched by id 232 before id 233, so switching to fr always gives "Met le
            // port", whichever row the label came from.
            for (u = 0; u < langitems.Length; u++)
            {
                { //vérif
                    // Fresh empty values for every row, as in the Text pass, so a failed row
                    // leaves nothing behind.
                    string source = "";
                    string dest = "";
                    string oldtext = "";

                    // As with Text, an oldlang outside the seven codes leaves source empty, and
                    // then no TMP label changes.
                    if (language.oldlang == "fr") source = tsm[i].text;
                    if (language.oldlang == "en") source = tsm[i].text;
                    if (language.oldlang == "cn") source = tsm[i].text;
                    if (language.oldlang == "sp") source = tsm[i].text;
                    if (language.oldlang == "cl") source = tsm[i].text;
                    if (language.oldlang == "cr") source = tsm[i].text;
                    if (language.oldlang == "pt") source = tsm[i].text;

                    // Worked example: oldlang "fr", newlang "pt". A TMP label reading "Oui" fails
                    // on every row until id 121, whose fr entry equals it, and there takes "Sim".
                    if (language.oldlang == "fr") oldtext = langitems[u].fr;
                    if (language.oldlang == "en") oldtext = langitems[u].en;
                    if (language.oldlang == "cn") oldtext = langitems[u].cn;
                    if (language.oldlang == "sp") oldtext = langitems[u].sp;
                    if (language.oldlang == "cl") oldtext = langitems[u].cl;
                    if (language.oldlang == "cr") oldtext = langitems[u].cr;
                    if (language.oldlang == "pt") oldtext = langitems[u].pt;

                    // dest is copied exactly, spaces included. The pt entry of id 42 ends in a
                    // space, so a label switched to pt reads "Password " and matches that row
                    // again only while the space is kept.
                    if (language.newlang == "fr") dest = langitems[u].fr;
                    if (language.newlang == "en") dest = langitems[u].en;
                    if (language.newlang == "cn") dest = langitems[u].cn;
                    if (language.newlang == "sp") dest = langitems[u].sp;
                    if (language.newlang == "cl") dest = langitems[u].cl;
                    if (language.newlang == "cr") dest = langitems[u].cr;
                    if (language.newlang == "pt") dest = langitems[u].pt;

                    // English fallback for an empty or missing target entry, as in the Text pass.
                    // Of ids 232 to 242, all but 238 and 239 have an empty pt entry, so those
                    // labels show English when newlang is "pt".
                    if (string.IsNullOrEmpty(dest)) dest = langitems[u].en;

                    // Same guard as for Text: a TMP label with empty or null text, such as an
                    // input left blank, never matches, not even a row whose entry for the old
                    // language is empty.
                    if (!string.IsNullOrEmpty(source) && source == oldtext)
                    {
                        // Replaces the whole content of the TMP label with the chosen entry.
                        // Rich-text tags or extra text that were in the label are not kept, since
                        // the match needed the label to equal the entry exactly.
                        tsm[i].text = byebyemb(dest);
                        // Ends the row scan for this label, so the text just written is not
                        // compared with later rows in the same pass.
                        break;
                    }
                }
            }
        }

        //byebey mb
        for (i = 0; i < ts.Length; i++)
        {
            // Final pass over the Text components only, with TMP labels left out. Every label,
            // matched or not, goes through byebyemb once more and is written back. Since byebyemb
            // returns its argument, each label is assigned the text it already holds.
            ts[i].text = byebyemb(ts[i].text);
        }
    }


    /// <summary>
    /// Unity calls Start once, before the component's first Update, so labels are switched then
    /// with whatever oldlang and newlang hold at that moment. With the defaults, that is fr to fr.
    /// </summary>
    public void Start()
    {
        // Only components that exist at this call are covered. Labels created or loaded later are
        // switched only by a later init.
        init();
    }

    /// <summary>
    /// Exponential moving average of the unscaled frame time in seconds. Update writes it and OnGUI
    /// reads it. It starts at 0, so the readout begins too low in milliseconds and too high in
    /// frames per second, then settles over the first frames.
    /// </summary>
    float deltaTime = 0.0f;

    /// <summary>
    /// Called by Unity once per frame while the component is enabled. Its only job is to feed the
    /// average that OnGUI shows.
    /// </summary>
    void Update()
    {
        // Moves the average a tenth of the way towards the latest frame time. Example: from 0,
        // steady 0.02 s frames give 0.002, then 0.0038, then 0.00542, tending to 0.02; after 22
        // frames it is within a tenth of that value. unscaledDeltaTime ignores Time.timeScale, so
        // setting timeScale to 0 does not freeze the readout.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    /// <summary>
    /// Unity can call OnGUI more than once per frame, for layout and for each input event. Each
    /// call builds a new style and draws the label again from the current average.
    /// </summary>
    void OnGUI()
    {
        // Screen size in pixels, read on every call, so the readout follows a window resize.
        int w = Screen.width, h = Screen.height;
        // A default GUIStyle, so every setting that is not changed below keeps its default, and
        // the label is drawn without any background image.
        GUIStyle style = new GUIStyle();

        // A strip across the full width whose height is 2% of the screen height in integer
        // arithmetic: at 1080 pixels high, 2160 / 100 gives 21 pixels.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        // Text sits at the top-left of the strip, so the readout is at the top-left corner of the
        // screen.
        style.alignment = TextAnchor.UpperLeft;
        // Font size is h * 2 / 200, which is h / 100 after integer division: 10 at 1080 pixels, 7
        // at 720. Below 100 pixels it becomes 0, which a GUIStyle takes as the font's default
        // size.
        style.fontSize = h * 2 / 200;
        // Opaque yellow: full red and green, no blue, alpha 1.
        style.normal.textColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);
        // Seconds to milliseconds: an average of 0.0166 s gives 16.6 ms.
        float msec = deltaTime * 1000.0f;
        // Frames per second is the reciprocal of the average: 0.0166 s gives about 60.2. If the
        // average were still 0, float division would give positive infinity rather than throw.
        float fps = 1.0f / deltaTime;
        // {0:0.0} keeps one decimal and {1:0.} rounds to a whole number, giving for example "16.6
        // ms (60 fps)". string.Format uses the current culture, so the decimal separator follows
        // it.
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        // Drawn with the immediate-mode GUI on top of the rendered frame, on each OnGUI call while
        // the component is enabled.
        GUI.Label(rect, text, style);
    }

    public Texture m_Texturefr, m_Textureen;

    /// <summary>
    /// Pairs two strings named o and n. In the code shown, instances exist only in the byebyes
    /// table.
    /// </summary>
    public struct byebye
    {
        /// <summary>
        /// Plain public strings with no checks; a field left out of an initializer stays null.
        /// </summary>
        public string o; public string n;
    }

    /// <summary>
    /// Static table of four o and n pairs, created once when the class is first used. The first two
    /// o strings begin with the third and fourth o strings, so each longer string comes before the
    /// shorter one it starts with. Applied in order, a longer string is handled before its shorter
    /// prefix could split it.
    /// </summary>
    static public byebye[] byebyes = new byebye[] {
        new byebye() { o = "mBot trademark of MakeBlock", n = "Vbot" },
        new byebye() { o = "Codey Rocky tradmark of MakeBlock", n = "Zebra" },
        new byebye() { o = "mBot", n = "Vbot" },
        new byebye() { o = "Codey Rocky", n = "Zebra" },
    };


  

    /// <summary>
    /// One table row: the id _i and the same text in seven languages. Fields left out of an
    /// initializer stay null, and the fallbacks in gettranslation and init treat null like an empty
    /// string.
    /// </summary>
    public struct langitem
    {
        /// <summary>
        /// Numeric id of the row. Only the check in init reads it, to report a 0 or a repeated id;
        /// both lookups go by text, never by this number.
        /// </summary>
        public int _i;
        /// <summary>
        /// Field names are the language codes that oldlang and newlang hold. fr is the key for
        /// gettranslation and en is the fallback when another column is empty; the other five may
        /// be null or empty, and several rows leave them so.
        /// </summary>
        public string fr, en, cn, sp, cl, cr, pt;
    }

    





    /// <summary>
    /// Table searched by gettranslation on fr and by init on the oldlang column. Ids run from 1 to
    /// 242, then from 10000 to 10015. Rows from 10000 up hold \r\n-separated lines with
    /// '#'-separated fields, which this class stores and returns whole without parsing. Row order
    /// matters, because both lookups stop at the first match. A new row needs a nonzero _i and a
    /// French text not used by any other row, which is what the check in init looks for.
    /// </summary>
    static public langitem[] langitems = new langitem[] {


new langitem(){_i=1 ,fr="Cliquez ou touchez l'écran",en="Click or touch the screen",cn="请点击或触摸屏幕",sp="Haz clic o toca la pantalla",cr="Klikni ili dodirni zaslon",cl="Fes clic o toca la pantalla",pt="Clicar ou tocar no ecrã"},

new langitem(){_i=2 ,fr="Connexion",en="Log in",cn="登录",sp="Iniciar sesión",cr="Prijava",cl="Iniciar sessió",pt="Log in"},
new langitem(){_i=3 ,fr="Créer un compte",en="Sign in",cn="创建账户",sp="Registrate" ,cr="Registracija",cl="Registra't",pt="Sign in"},
new langitem(){_i=4 ,fr="ou saisissez un code de connexion...",en="or Enter a connection code...",cn="或者输入一个连接代码",sp="o ingresa un código de conexión ...",cr="ili unesi kod za povezivanje...",cl="o ingressa un codi de connexió ...",pt="ou Introduzir um código de conexão..."},
new langitem(){_i=5 ,fr="Saisissez votre mot de passe...",en="Enter your password...",cn="输入您的密码",sp="Introduce tu contraseña",cr="Unesite lozinku...",cl="Introdueix la teva contrasenya",pt="Inserir a sua password..."},
new langitem(){_i=6 ,fr="Saisissez votre identifiant...",en="Enter your id...",cn="输入您的账户名称",sp="Introduce tu ID",cr="Unesite vaš ID...",cl="Introdueix el teu ID",pt="Inserir o seu ID..."},
new langitem(){_i=7 ,fr="Qualité d'affichage",en="Rendering quality",cn="渲染质量",sp="Calidad de renderizado",cr="Kvaliteta renderiranja",cl="Qualitat de renderitzat",pt="Qualidade da renderização"},
new langitem(){_i=8 ,fr="La connexion a échoué, vérifiez svp vos informations de connexion.",en="Login has failed, please verify your login informations.",cn="登录失败，请检查您的登录信息",sp="El inicio de sesión ha fallado, verifica la información de inicio de sesión",pt="Login falhou, por favor verificar os seus dados de login."},
new langitem(){_i=9 ,fr="Annuler",en="Cancel",cn="取消",sp="Cancelar",cr="Otkaži",cl="Cancel·la",pt="Cancelar" },
new langitem(){_i=10 ,fr="Connexion en cours...",en="Connecting...",cn="连接中……",sp="Conexión en curso",cr="Povezivanje...",cl="Connexió en curs",pt="A conetar..."},
new langitem(){_i=11 ,fr="Démarrage en cours...",en="Starting...",cn="启动中……",sp="Iniciando",cr="Pokretanje...",cl="Iniciant",pt="A iniciar..." },
new langitem(){_i=12 ,fr="La connexion a échoué, il y a trop d'utilisateurs connectés par rapport à ce qu'autorise la licence.",en="Login has failed, too much users connected for this license",cn="登录失败，使用该账号的用户过多",sp="El inicio de sesión ha fallado, hay demasiados usuarios conectados para esta licencia",cr="Prijava nije uspjela, previše je korisnika povezano na ovu licencu",cl="L'inici de la sessió ha fallat, hi ha massa usuaris connectats per aquesta llicència",pt="O login falhou, demasiados utilizadores conetados para esta licença"},
new langitem(){_i=13 ,fr="Pour le plaisir, l'apprentissage et bien plus encore ...",en="For fun, learning and much more...",cn="寓教于乐，其乐无穷……",sp="Para jugar, aprender y mucho más…",cr="Za zabavu, učenje i još mnogo toga...",cl="Per jugar, aprendre i molt més ...",pt="Para diversão, aprendizagem e muito mais ..."},
new langitem(){_i=14 ,fr="Masse en kg (0=objet fixe)",en="Mass in kg (0=fixed object)",cn="质量（kg）（0 = 固定对象）",sp="Masa en kg (0 = objeto fijo)",cr="Težina u kg (0=stalni objekt)",cl="Massa en kg (0 = objecte fix)",pt="Massa em kg (0=objeto fixo)"},
new langitem(){_i=15 ,fr="Coefficient de friction statique",en="Static friction coefficient",cn="静摩擦系数",sp="Coeficiente de fricción estática",cr="Koeficijent statičkog trenja",cl="Coeficient de fricció estàtica",pt="Coeficiente de fricção estática"},
new langitem(){_i=16 ,fr="Coefficient de friction dynamique",en="Dynamic friction coefficient",cn="动摩擦系数",sp="Coeficiente de fricción dinámica",cr="Koeficijent dinamičkog trenja",cl="Coeficient de fricció dinàmica",pt="Coeficiente de fricção dinâmica"},
new langitem(){_i=17 ,fr="Coefficient de restitution",en="Bouncing coefficient",cn="弹性系数",sp="Coeficiente de restitución",cr="Odbijajući koeficijent",cl="Coeficient de restitució",pt=" Coeficiente de ressalto"},
new langitem(){_i=18 ,fr="La connexion a échouée, la licence est périmée.",en="Login has failed, the license is out of date.",cn="登陆失败，许可证已过期",sp="El inicio de sesión ha fallado, la licencia ha caducado",cr="Prijava nije uspjela, licenca je istekla.",cl="L'inici de la sessió ha fallat, la llicència ha caducat",pt="O login falhou, a licença está expirada."},
new langitem(){_i=19 ,fr="Entrez le nom de la variable ...",en="Enter the variable name...",cn="请输入变量名称",sp="Ingresa el nombre de la variable...",cr="Unesi naziv varijable...",cl="Ingressa el nom de la variable ...",pt="Introduzir o nome da variável..."},
new langitem(){_i=20 ,fr="Ajouter une variable",en="Add a variable",cn="添加一个变量",sp="Añadir variable",cr="Dodaj varijablu",cl="Afegir variable",pt="Adicionar uma variável"},
new langitem(){_i=21 ,fr="Modifier une variable",en="Modify a variable",cn="修改一个变量",sp="Modificar variable",cr="Izmjeni varijablu",cl="Modificar variable",pt="Modificar uma variável"},
new langitem(){_i=22 ,fr="Chargement en cours...",en="Loading...",cn="载入中……",sp="Cargando",cr="Učitavanje...",cl="Carregant",pt="A carregar..."},
new langitem(){_i=23 ,fr="Supprime le ou les systèmes",en="Delete device(s)",cn="删除设备",sp="Eliminar el o los sistemas",cr="Izbriši uređaj(e)",cl="Eliminar el(s) sistema(es)",pt="Eliminar dispositivo(s)"},
new langitem(){_i=24 ,fr="Supprimer",en="Delete",cn="删除",sp="Borrar",cr="Izbriši ",cl="Esborrar",pt="Eliminar"},
new langitem(){_i=25 ,fr="Valider",en="Validate",cn="验证",sp="Validar",cr="Potvrdi",cl="Validar",pt="Validar"},
new langitem(){_i=26 ,fr="Code à communiquer à vos utilisateurs",en="Code to communicate to your users",cn="与您的用户通信的代码",sp="Código para comunicarte con tus usuarios",cr="Kôd za komunikaciju sa korisnicima",cl="Codi per comunicar-te amb els teus usuaris",pt="Código para comunicar com os seus utilizadores"},
new langitem(){_i=27 ,fr="Mettre à jour",en="Refresh",cn="刷新",sp="Actualizar",cr="Osvježi",cl="Actualitzar",pt="Refresh"},
new langitem(){_i=28 ,fr="Perdu",en="Lost",cn="丢失",sp="Perdido",cr="Izgubio si",cl="Perdut",pt="Perdido"},
new langitem(){_i=29 ,fr="Chargement du système",en="Loading device",cn="加载设备",sp="Cargando el sistema",cr="Učitavanje uređaja",cl="Carregant el sistema",pt="A carregar dispositivo" },
new langitem(){_i=30 ,fr="Chargement de la liste des systèmes",en="Loading devices list",cn="加载设备列表中",sp="Cargando la lista de dispositivos",cr="Učitvanje popisa uređaja",cl="Carregant la llista de dispositius",pt="A carregar lista de dispositivos" },
new langitem(){_i=31 ,fr="Enregistrement du système",en="Saving device",cn="保存设备",sp="Guardando sistema",cr="Spremanje uređaja",cl="Desa sistema",pt="A salvar dispositivo" },
new langitem(){_i=32 ,fr="Enregistrement du programme",en="Saving program",cn="节目录像",sp="Guardando el programa",cr="Spremanje programa",cl="Desa programa",pt="A salvar programa" },
new langitem(){_i=33 ,fr="Utilisez svp la version exécutable de miranda pour faire ceci",en="Please use the exe miranda version to do this",cn="请使用EXE版本Miranda执行此操作",sp="Utiliza por favor la versión exe para realizar esta acción",cr="Molimo vas koriste Mirandinu exe verziju da biste ovo napravili",cl="Utilitza si us plau la versió exe per executar aquesta acció",pt="Por favor utilizar a versão exe miranda para isso"},
new langitem(){_i=34 ,fr="Votre quota de sauvegarde de scènes est dépassé.Vous devez effacer une scène sauvegardée ou disposer d'une licence supérieure pour étendre votre quota.",en="Your scene save quotahas been exceeded.You must delete a saved scene or have a higherlicense to extend your quota.",cn="已超过场景保存限制。您必须删除已保存的场景或拥有更高的许可证才能扩展限制。",sp="Se ha excedido el número de escenarios permitidos. Debes eliminar un escenario guardado o tener una licencia superior para guardar más escenarios.",cr="Vaš broj zahtjeva za spremanje vježbe je premašio limit. Morate izbrisati spremljenu vježbu ili imati napredniju licencu kako bi proširili broj spremljenih vježbi.",cl="S'ha excedit el nombre d'escenaris permesos. Has de suprimir un escenari desat o tenir una llicència superior per desar més escenaris.",pt="A sua quota de cenas foi excedida. Deverá apagar uma cena gravada ou possuir uma licença superior para aumentar a sua quota."},

new langitem(){_i=35 ,fr="En savoir plus sur les versions",en="I need more informations on versions",cn="我需要更多关于版本的信息",sp="Obtén más información sobre las versiones." ,cr="Moram imati više informacija o verzijama",cl="Més informació sobre les versions.",pt="Preciso de mais informação sobre versões"},
new langitem(){_i=36 ,fr="Vous devez disposer d'une licence Standard ou Premium pour accéder à ce système",en="You must have a Standard or Premium license to use this device",cn="您必须拥有标准版或高级版许可才能使用此设备", sp="Debes tener una licencia estándar o premium para usar este dispositivo",cr="Morate imati Standardnu ili Premium licencu kako bi koristili ovaj uređaj",cl="Has de tenir una llicència estàndard o premium per usar aquest dispositiu",pt="Deverá possuir uma licença Standard ou Premium para poder usar este dispositivo "},
new langitem(){_i=37 ,fr="Chargement de la scène",en="Loading scene",cn="加载场景",sp="Cargando escenario",cr="Učitava se vježba",cl="Carregant escenari",pt="A carregar cena  "},
new langitem(){_i=38 ,fr="Chargement du programme",en="Loading program",cn="加载程序",sp="Cargando programa",cr="Učitava se program",cl="Carregant programa",pt="A carregar programa" },
new langitem(){_i=39 ,fr="Enregistrement de la scène",en="Saving scene",cn="保存场景",sp="Guardando escenario",cr="Vježba se sprema",cl="Desant escenari",pt=" A salvar cena" },
new langitem(){_i=40 ,fr="Vous devez disposer d'une licence Premium pour accéder à l'éditeur de systèmes",en="You must have a Premium license to open the device editor",cn="您必须拥有高级版许可才能打开设备编辑器",sp="Debes tener una licencia Premium para acceder al editor de dispositivos",cr="Morate imati Premium licencu kako bi mogli uređivati", cl="Has de tenir una llicència Premium per accedir a l'editor de dispositius", pt="Deverá possuir uma licença Premium para abrir o editor de dispositivo"},
new langitem(){_i=41 ,fr="Nom",en="Name",cn="名称",sp="Nombre",cr="Ime",cl="Nom",pt="Nome"},
new langitem(){_i=42 ,fr="Mot de passe",en="Password",cn="密码",sp="Contraseña",cr="Lozinka",cl="Contrasenya",pt="Password "},
new langitem(){_i=43 ,fr="Défi",en="Challenge",cn="挑战",sp="Desafío", cr="Vježba", cl="Desafiament", pt="Desafio"} ,
new langitem(){_i=44 ,fr="Dernier essai",en="Last try",cn="上一次尝试",sp="Último intento",cr="Zadnji pokušaj",cl="Últim intent",pt="Última tentativa"},
new langitem(){_i=45 ,fr="Nombre d'essais",en="Number of tries",cn="尝试次数",sp="Número de intentos" ,cr="Broj pokušaja",cl="Nombre d'intents",pt="Número de tentativas"},
new langitem(){_i=46 ,fr="Niveau atteint",en="Level reached",cn="任务达成",sp="Nivel alcanzado",cr="Ostvareni zadaci",cl="Nivell assolit",pt="Nível alcançado"},
new langitem(){_i=47 ,fr="La zone Nom ne peut pas être vide",en="The Name area cannot be void",cn="名称区域不能为空",sp="Debes introducir un nombre",cr="Unos imena je obavezan",cl="Has d'introduir un nom",pt="A área de Nome não pode estar vazia "},
new langitem(){_i=48 ,fr="Ce nom existe déjà",en="This name is already used",cn="该名称已被使用",sp="Este nombre ya existe",cr="Ime već postoji",cl="Aquest nom ja existeix",pt="Este nome já está a ser usado"},
new langitem(){_i=49 ,fr="La zone Mot de passe ne peut pas être vide",en="The password area cannot be void",cn="密码区域不能为空",sp="Debes introducir una contraseña",cr="Unos lozinke je obavezan",cl="Has d'introduir una contrasenya",pt="A área de password não pode estar vazia"},
new langitem(){_i=50 ,fr="Opération réalisée avec succès",en="Done",cn="已完成",sp="Operación realizada con éxito",cr="Gotovo",cl="Operació realitzada amb èxit",pt="Concluído"},
new langitem(){_i=51 ,fr="Echec :",en="Failed:",cn="失败：",sp="Error",cr="Nije uspjelo:",cl="Error",pt="Falhou:"},
new langitem(){_i=52 ,fr="Chargement d'une vignette (png 100x100)",en="Load a vignette (png 100x100)",cn="加载插图 (png 100x100)",sp="Cargando una miniatura (png 100x100)",cr="Učitaj naljepnicu (png 100x100)",cl="Carregant una miniatura (png 100x100)",pt="Carregar uma vignette"},
new langitem(){_i=53 ,fr="Sélectionner",en="Select",cn="选择",sp="Seleccionar",cr="Označi",cl="Seleccionar",pt="Selecionar"},
new langitem(){_i=54 ,fr="Impossible de charger la vignette",en="Error while loading the vignette",cn="加载插图时出错",sp="Error en la carga de la miniatura",cr="Pogreška prilikom učitavanja naljepnice",cl="Error en la càrrega de la miniatura",pt="Erro ao carregar a vignette"},
new langitem(){_i=55 ,fr="Un corps ne doit pas avoir d'objet parent",en="A body must not have a parent",cn="主体不能有父级",sp="Un cuerpo no debe tener un objeto padre",cr="Tijelo ne može imati roditeljski dio",cl="Un cos no ha de tenir un objecte pare",pt="Um corpo não pode provir de um elemento principal"},
new langitem(){_i=56 ,fr="Chargement d'une géométrie",en="Load a geometry",cn="导入一个几何图形",sp="Carga de una geometría",cr="Učitaj geometriju",cl="Càrrega d'una geometria",pt="Carregar uma geometria"},
new langitem(){_i=57 ,fr="Impossible de charger la géométrie",en="Error while loading the geometry",cn="加载几何图形时出错",sp="Error de carga de la geometría",cr="Pogreška prilikom učitavanja geometrije",cl="Error de càrrega de la geometria",pt="Erro ao carregar a geometria"},
new langitem(){_i=58 ,fr="Impossible de traiter la géométrie",en="Error while post - processing the geometry",cn="处理几何图形时出错",sp="Error al realizar el post-procesamiento de la geometria",cr="Greška se dogodila prilikom učitavanja geometrije",cl="Error al realitzar el post-processament de la geometria",pt="Erro durante pós-processamento da geometria"},
new langitem(){_i=59 ,fr="Une géométrie doit avoir un objet parent",en="A geometry must have a parent",cn="几何体必须有父级",sp="La geometría debe tener un objeto padre",cr="Geometrija mora imati roditeljski dio",cl="La geometria ha de tenir un objecte pare",pt="A geometria deverá possuir um elemento principal"},
new langitem(){_i=60 ,fr="Une led doit avoir un objet parent",en="A led must have a parent",cn="led灯必须有父级",sp="Un LED debe tener un objeto padre",cr="Led mora imati roditeljski dio",cl="Un LED ha de tenir un objecte pare",pt="Um led deve possuir um elemento principal"},
new langitem(){_i=61 ,fr="Un capteur doit avoir un objet parent",en="A sensor must have a parent",cn="传感器必须有父级",sp="Un sensor debe tener un objeto padre",cr="Senzor mora imati roditeljski dio", cl="Un sensor ha de tenir un objecte pare", pt="Um sensor deve possuir um elemento principal"},
new langitem(){_i=62 ,fr="Cet objet doit avoir un objet parent",en="This object must have a parent",cn="这个对象必须有父级",sp="Este objeto debe tener un objeto padre",cr="Ovaj objekt mora imati roditeljski dio",cl="Aquest objecte ha de tenir un objecte pare",pt="Este objeto deve possuir um elemento principal"},
new langitem(){_i=63 ,fr="Une roue doit avoir un objet parent",en="A wheel must have a parent",cn="轮子必须有父级",sp="Una rueda debe tener un objeto padre",cr="Kotač mora imati roditeljski dio",cl="Una roda ha de tenir un objecte pare",pt="Uma roda deve possuir um elemento principal "},
new langitem(){_i=64 ,fr="Lance la simulation",en="Run the simulation",cn="运行仿真",sp="Ejecutando la simulación" ,cr="Pokreni simulaciju",cl="Executant la simulació",pt="Executar a simulação "},
new langitem(){_i=65 ,fr="Retourne au menu principal",en="Go back to the main menu" ,cn="返回主菜单",sp="Volver al menú principal",cr="Povratak na glavni izbornik",cl="Tornar a menú principal",pt="Voltar ao menu principal"},
new langitem(){_i=66 ,fr="Propriétés, E/S",en="Properties, I/Os" ,cn="属性，输入/输出信号",sp="Propiedades de E/S" ,cr="Postavke, ulazi/izlazi",cl="Propietats d'E/S",pt="Propriedades, I/Os "},
new langitem(){_i=67 ,fr="Stoppe le programme",en="Stop the program" ,cn="停止程序",sp="Detener el programa",cr="Zaustavi program",cl="Aturar el programa",pt="Parar o programa "},
new langitem(){_i=68 ,fr="Autorise la sélection de l'objet en mode player",en="Allow the selection of the system in player mode",cn="运行模式下允许选择系统",sp="Permite la selección del objeto en modo reproductor",cr="Dozvolite rad sustava u igračkom načinu rada",cl="Permet la selecció de l'objecte en mode reproductor",pt="Permitir a seleção do sistema no modo jogador"},
new langitem(){_i=69 ,fr="Lance le programme pour le ou les systèmes",en="Run the program for the system(s)" ,cn="运行系统程序",sp="Ejecutar el programa para el(los) dispositivo(s)",cr="Pokreni program za sustav(e)",cl="Executar el programa per al(s) dispositiu(s)",pt="Executar o programa para o(s) sistema(s)"},
new langitem(){_i=70 ,fr="Entrées sorties",en="I/Os" ,cn="输入/输出信号",sp="Entradas/Salidas",cr="Ulazi/Izlazi",cl="Entrades / Sortides",pt="I/Os "},
new langitem(){_i=71 ,fr="Propriétés du mode player",en="Player mode properties" ,cn="运行模式属性",sp="Propiedades del modo de jugador",cr="Postavke igračkog načina rada",cl="Propietats del mode jugador",pt="Propriedades do modo Player"},
new langitem(){_i=72 ,fr="Réinitialise la simulation",en="Reset the simulation" ,cn="重置仿真",sp="Reiniciar la simulación",cr="Ponovno učitaj simulaciju",cl="Reiniciar la simulació",pt="Fazer reset à simulação "},
new langitem(){_i=73 ,fr="Défini le langage de programmation du système",en="Set the programing langage for the system" ,cn="设置系统的编程语言",sp="Definir el lenguaje de programación del dispositivo",cr="Izaberite programski jezik",cl="Definir el llenguatge de programació del dispositiu",pt="Definir a linguagem de programação do sistema "},
new langitem(){_i=74 ,fr="Quitte l'éditeur Scratch",en="Quit Scratch editor" ,cn="退出Scratch编辑器",sp="Salir del editor de Scratch",cr="Zatvorite Scratch okruženje",cl="Sortir de l'editor de Scratch",pt="Sair do editor Scratch "},
new langitem(){_i=75 ,fr="Programme avec Scratch",en="Program with Scratch" ,cn="使用Scratch编程",sp="Programar con Scratch",cr="Programiraj u Scratch-u",cl="Programar amb Scratch",pt="Programar em Scratch "},
new langitem(){_i=76 ,fr="Autorise la programmation avec Python pour le système en mode player",en="Allow the system to be programmed with Python in player mode" ,cn="运行模式下允许对系统进行Python编程",sp="Permitir que el dispositivo se programe con Phyton en modo reproductor",cr="Omogućite da se sustav može programirati u Python-u ",cl="Permetre que el dispositiu es programi amb Phyton en mode reproductor",pt="Permitir a programação do sistema em Python no modo player"},
new langitem(){_i=77 ,fr="Lance le programme",en="Run the program" ,cn="运行程序",sp="Ejecutar el programa",cr="Pokreni program",cl="Executar el programa",pt="Executar o programa "},
new langitem(){_i=78 ,fr="Zoom sur le ou les systèmes",en="Fit to view system(s)" ,cn="切换最佳视角",sp="Zoom en el(los) sistema(s)",cr="Prilagodi da bi vidio sustav(e)",cl="Zoom al(s) sistema(es)",pt="Dimensionar para ver sistema(s) "},
new langitem(){_i=79 ,fr="Change de gizmo",en="Siwtch from gizmos" ,cn="转换小控件",sp="Cambiar artilugio",cr="Prebaci se iz gizmosa",cl="Canviar artefacte",pt="Trocar de gizmos"},
new langitem(){_i=80 ,fr="Stoppe la simulation",en="Stop the simulation" ,cn="停止仿真",sp="Detener la simulación",cr="Zaustavi simulaciju",cl="Aturar la simulació",pt="Parar a simulação "},
new langitem(){_i=81 ,fr="Physique",en="Physic" ,cn="物理属性设置",sp="Física",cr="Fizički",cl="Física",pt="Física"},
new langitem(){_i=82 ,fr="Transformations",en="Transform" ,cn="坐标及尺寸设置",sp="Transformaciones",cr="Preoblikovanje",cl="Transformacions",pt="Transformar"},
new langitem(){_i=83 ,fr="Positionne le système",en="Set the system position" ,cn="设置系统位置",sp="Establecer la posición del dispositivo",cr="Podesi položaj sustava",cl="Establir la posició del dispositiu",pt="Definir a posição do sistema"},
new langitem(){_i=84 ,fr="Ouvre une scène depuis le cloud",en="Open a scene from the cloud" ,cn="从云端打开场景",sp="Abrir un escenario de la nube",cr="Otvori vježbu iz oblaka",cl="Obrir un escenari del núvol",pt="Abrir uma cena a partir da cloud"},
new langitem(){_i=85 ,fr="Charge un programme depuis le cloud pour le ou les systèmes",en="Load a program from the cloud for the system(s)" ,cn="从云端为系统加载程序",sp="Cargar un programa desde la nube para el(los) dispositivo(s)",cr="Učitaj program iz oblaka za sustav(e)",cl="Carregar un programa des del núvol per al(s) dispositiu(s)",pt="Carregar um programa da cloud para o(s) sistema(s)"},
new langitem(){_i=86 ,fr="Sauvegarde un programme dans le cloud",en="Save a program to the cloud" ,cn="保存程序到云端",sp="Guardar el programa en la nube",cr="Spremi program u oblak",cl="Desar el programa en el núvol",pt="Guardar um programa na cloud "},
new langitem(){_i=87 ,fr="Bascule en mode \"édition\"",en="Switch to editor mode" ,cn="切换至编辑模式",sp="Cambiar al modo editor",cr="Prebaci na uređivački način rada",cl="Canviar a mode editor",pt="Mudar para modo editor"},
new langitem(){_i=88 ,fr="Bascule en mode \"player\"",en="Switch to player mode" ,cn="切换至运行模式",sp="Cambiar al modo jugador",cr="Prebaci na igrački način rada",cl="Canviar a mode jugador",pt="Mudar para modo player"},
new langitem(){_i=89 ,fr="Clone le ou les systèmes",en="Duplicate system(s)" ,cn="复制系统",sp="Duplicar dispositivo(s)",cr="Udvostruči sustav(e)",cl="Duplicar dispositiu(s)", pt="Duplicar sistema(s) "},
new langitem(){_i=90 ,fr="Identifiant",en="ID" ,cn="ID/名称",sp="ID",cr="ID",cl="ID",pt="ID "},
new langitem(){_i=91 ,fr="Autorise l'attache de la caméra au système en mode player",en="Allow the camera to be attached to the system in player mode" ,cn="运行模式下允许摄像机连接到系统",sp="Permitir que la cámara se conecte al dispositivo en modo reproductor",cr="Dopustite kameri da se priključi na sustav u igračkom načinu rada",cl="Permetre que la càmera es connecti al dispositiu en mode reproductor",pt="Permitir que a câmara esteja conectada ao sistema no modo player"},
new langitem(){_i=92 ,fr="Sauvegarde la scène en cours dans le cloud",en="Save the current scene to the cloud" ,cn="将当前场景保存到云端",sp="Salvar el escenario actual en la nube",cr="Spremi trenutnu vježbu u oblak",cl="Desar l'escenari actual en el núvol",pt="Guardar a cena atual na cloud "},
new langitem(){_i=93 ,fr="Programme avec Python",en="Program with Python" ,cn="使用Python编程",sp="Programar con Phyton",cr="Programiraj u Python-u",cl="Programar amb Phyton",pt="Programar com Python "},
new langitem(){_i=94 ,fr="Crée une nouvelle scène : efface la scène en cours",en="Create a new scene : erase the current scene" ,cn="创建新场景：删除当前场景",sp="Crear un escenario: borrar el escenario actual",cr="Stvori novu vježbu : izbriši trenutnu vježbu",cl="Crear un escenari: esborrar l'escenari actual",pt="Criar uma nova cena : apagar a cena atual"},
new langitem(){_i=95 ,fr="Autorise la programmation avec Scratch pour le système en mode player",en="Allow the system to be programmed with Scratch in player mode" ,cn="运行模式下允许对系统进行Scratch编程",sp="Permitir la programación del dispositivo con Scratch en modo reproductor",cr="Dopustite da se sustav programira u Scratch-u u igračkom načinu rada",cl="Permetre la programació del dispositiu amb Scratch en mode reproductor",pt="Permitir a programação do sistema com Scratch no modo player"},
new langitem(){_i=96 ,fr="Réintialise la simulation",en="Reset the simulation" ,cn="重置仿真",sp="Reiniciar la programación",cr="Ponovno pokreni simulaciju",cl="Reiniciar la programació",pt="Efetuar reset à simulação"},
new langitem(){_i=97 ,fr="Efface l'élément sélectionné",en="Delete the selected item" ,cn="删除选定项目",sp="Borrar el elemento seleccionado",cr="Izbriši označenu stavku",cl="Esborrar l'element seleccionat",pt="Apagar o item selecionado"},
new langitem(){_i=98 ,fr="Sauvegarde le système",en="Save the device" ,cn="保存设备",sp="Guardar el sistema",cr="Spremi uređaj",cl="Desar el sistema",pt="Guardar o dispositivo"},
new langitem(){_i=99 ,fr="Normalise l'objet sélectionné",en="Normalize the selected objet" ,cn="规范选定对象",sp="Normalizar el objeto seleccionado",cr="Sredi označeni objekt",cl="Normalitzar l'objecte seleccionat",pt="Normalizar o objeto selecionado"},
new langitem(){_i=100 ,fr="Quitter l'éditeur de systèmes ?",en="Quit the device editor?" ,cn="退出设备编辑器？",sp="Salir del editor de sistemas?",cr="Zatvori uređivač za uređaj?",cl="Sortir de l'editor de sistemes?",pt="Sair do editor de dispositivos?"},
new langitem(){_i=101 ,fr="Normalise l'élément sélectionné",en="Normalize the selected item" ,cn="规范选定项目",sp="Normalizar el objeto seleccionado",cr="Normaliziraj odabranu stavku",cl="Normalitzar l'objecte seleccionat",pt="Normalizar o item selecionado"},
new langitem(){_i=102 ,fr="Duplique l'élément sélectionné",en="Duplicate the selected item" ,cn="复制选定项目",sp="Duplicar el elemento",cr="Dupliciraj odabranu stavku",cl="Duplicar l'element",pt="Duplicar o item selecionado"},
new langitem(){_i=103 ,fr="Charge un système",en="Load a device" ,cn="载入一个设备",sp="Cargar un sistema",cr="Učitaj uređaj",cl="Carregar un sistema",pt="Carregar um dispositivo"},
new langitem(){_i=104 ,fr="Crée un nouveau système",en="Create a new device" ,cn="创建一个新设备",sp="Cargar un nuevo sistema",cr="Stvori novi uređaj",cl="Carregar un nou sistema",pt="Criar um novo dispositivo"},
new langitem(){_i=105 ,fr="Test le système",en="Test the device" ,cn="测试设备",sp="Probar el sistema",cr="Ispitaj uređaj",cl="Provar el sistema",pt="Testar o dispositivo"},
new langitem(){_i=106 ,fr="Stoppe le test",en="End the test" ,cn="停止测试",sp="Termina la prueba",cr="Završi test",cl="Acaba la prova",pt="Terminar o teste"},
new langitem(){_i=107 ,fr="Active le mode manuel",en="Activate manual mode" ,cn="激活手动模式",sp="Activar el modo manual",cr="Aktiviraj ručni način rada",cl="Activa el mode manual",pt="Ativar o modo manual"},
new langitem(){_i=108 ,fr="Active le mode auto",en="Activate auto mode" ,cn="激活自动模式",sp="Activar el modo automático",cr="Aktiviraj automatski način rada",cl="Activa el mode automàtic",pt="Ativar o modo auto"},
new langitem(){_i=109 ,fr="Ouvre la page de configuration",en="Open the setup page" ,cn="打开设置页面",sp="Abrir la página de configuración",cr="Otvori stranicu postavki",cl="Obrir la pàgina de configuració",pt="Abrir a página de setup"},
new langitem(){_i=110 ,fr="Lance l'éditeur de système",en="Run the systems editor" ,cn="运行系统编辑器",sp="Ejecutar el editor de sistemas",cr="Pokreni uređivač sustava",cl="Executar l'editor de sistemes",pt="Executar o editor de sistemas"},
new langitem(){_i=111 ,fr="Lance l'éditeur de simulations",en="Run the simulations editor" ,cn="运行仿真编辑器",sp="Ejecutar el editor de simulaciones",cr="Pokreni uređivač simulacija",cl="Executar l'editor de simulacions",pt="Executar o editor de simulações"},
new langitem(){_i=112 ,fr="Lance l'éditeur de programme du système",en="Run the program editor for the system" ,cn="运行程序编辑系统",sp="Ejecutar el editor de programa para el dispositivo",cr="Pokreni programski uređivač za sustav",cl="Executar l'editor de programa per al dispositiu",pt="Executar o editor de programa para o sistema "},
new langitem(){_i=113 ,fr="Active ou désactive le mode plein écran",en="Switch to or out fullscreen mode" ,cn="进入或退出全屏模式",sp="Activar o desactivar el modo pantalla completa",cr="Uključivanje ili isključivanje punog zaslona",cl="Activar o desactivar el mode pantalla completa",pt="Mudar para ou sair do modo fullscreen"},
new langitem(){_i=114 ,fr="Retour vers la page de connexion",en="Return to the login page" ,cn="返回登陆页面",sp="Volver a la página de inicio de sesión",cr="Povratak na stranicu za prijavu",cl="Tornar a la pàgina d'inici de sessió",pt="Voltar à página de login"},
new langitem(){_i=115 ,fr="Lance le joueur de simulations",en="Run the simulations player" ,cn="运行仿真",sp="Ejecutar el reproductor de simulaciones",cr="Pokreni igranje u simulaciji",cl="Executar el reproductor de simulacions",pt="Executar o player de simulações"},
new langitem(){_i=116 ,fr="Configure les utilisateurs",en="Setup the users" ,cn="设置用户",sp="Configurar usuarios",cr="Postavljanje korisnika",cl="Establir els usuaris",pt="Configurar os utilizadores"},
new langitem(){_i=117 ,fr="Demander une licence d'essai gratuite",en="Request a free trial license" ,cn="申请免费试用许可证",sp="Solicitar una licencia de prueba gratuita",cr="Zatraži besplatnu probnu licencu",cl="Demana una llicència de prova gratuïta",pt="Pedir uma licença trial gratuita "},
new langitem(){_i=118 ,fr="Importer",en="Import" ,cn="导入",sp="Importar",cr="Uvoz",cl="Importa",pt="Importar"},
new langitem(){_i=119 ,fr="Ouvrir",en="Open" ,cn="开启",sp="Abrir",cr="Otvori",cl="Obrir",pt="Abrir"},
new langitem(){_i=120 ,fr="Supprimer ?",en="Delete?" ,cn="删除？",sp="Borrar?",cr="Izbrisati?",cl="Esborrar?",pt="Eliminar?"},
new langitem(){_i=121 ,fr="Oui",en="Yes" ,cn="是",sp="Sí",cr="Da",cl="Sí",pt="Sim"},
new langitem(){_i=122 ,fr="Non",en="No" ,cn="否",sp="No",cr="Ne",cl="No",pt="Não"},
new langitem(){_i=123 ,fr="Partager",en="Share" ,cn="共享",sp="Compartir",cr="Podijeli",cl="Compartir",pt="Partilhar"},
new langitem(){_i=124 ,fr="Recevoir un partage",en="Receive a sharing" ,cn="接收一个共享",sp="Recibir una compartición",cr="Primanje dijeljenja",cl="Rebre una compartició" ,pt="Receber uma partilha"},
new langitem(){_i=125 ,fr="Code de partage :",en="Sharing code:" ,cn="共享代码:",sp="Compartir código",cr="Kôd dijeljenja:" ,cl="Compartir codi",pt="Código de partilha:"},
new langitem(){_i=126 ,fr="Envoyer par email",en="Send by email" ,cn="通过邮件发送",sp="Enviar por email",cr="Pošaljite e-poštom",cl="Enviar per email",pt="Enviar por email"},
new langitem(){_i=127 ,fr="Scène importée",en="Scene has been imported" ,cn="场景已经成功导入",sp="Se ha importado el escenario",cr="Vježba je uvezena",cl="S'ha importat l'escenari",pt="A cena foi importada"},
new langitem(){_i=128 ,fr="L'import a échoué",en="Import has failed" ,cn="导入失败",sp="Fallo en la importación",cr="Neuspješan uvoz",cl="Fallada en la importació",pt="A importção falhou"},
new langitem(){_i=129 ,fr="Sélection d'une scène à partager",en="Select a scene to share" ,cn="选择一个将要分享的场景",sp="Selecciona el escenario a compartir",cr="Odabir vježbe za dijeljenje",cl="Selecciona l'escenari a compartir",pt="Selecionar uma cena para partilhar"},
new langitem(){_i=130 ,fr="Entrez le code de partage",en="Enter the sharing code" ,cn="进入共享代码",sp="Introduce el código para compartir",cr="Upis kôda za dijeljenje",cl="Introdueix el codi per compartir",pt="Inserir o código de partilha "},
new langitem(){_i=131 ,fr="Retourne au menu de configuration",en="Go back to setup menu" ,cn="返回设置菜单",sp="Volver al menú de configuración",cr="Povratak na izbornik postavki",cl="Tornar a menú de configuració",pt="Voltar ao menu de setup"},
new langitem(){_i=132 ,fr="Licence accordée à",en="License granted to" ,cn="许可证授予",sp="Licencia otorgada a",cr="Licenca odobrena na",cl="Llicència atorgada a",pt="Licença concedida a"},
new langitem(){_i=133 ,fr="Edition Premium",en="Premium Edition" ,cn="高级版",sp="Edición Premium",cr="Premium izdanje",cl="Edició Premium",pt="Edição Premium"},
new langitem(){_i=134 ,fr="Edition Standard",en="Standard Edition" ,cn="标准版",sp="Edición Estándar",cr="Standardno izdanje",cl="Edició Estàndard",pt="Edição Standard"},
new langitem(){_i=135 ,fr="Mode Player",en="Player mode" ,cn="运行模式",sp="Modo jugador",cr="Igrački način rada",cl="Mode jugador",pt="Modo jogador"},
new langitem(){_i=136 ,fr="Edition Un robot",en="One robot Edition" ,cn="基础版",sp="Edición Un robot",cr="Izdanje Jedan robot",cl="Edició Un robot",pt="Edição Um Robô"},
new langitem(){_i=137 ,fr="Mode Player Un robot",en="Player mode One robot" ,cn="单个机器人的运行模式",sp="Modo reproductor Un robot",cr="Igrački način rada Jedan robot",cl="Mode reproductor Un robot",pt="Modo Player Um Robô"},
new langitem(){_i=138 ,fr="Retourne à la page de connexion",en="Go back to login page" ,cn="返回登录界面",sp="Volver a la página de inicio de sesión",cr="Povratak na stranicu za prijavu",cl="Tornar a la pàgina d'inici de sessió",pt="Voltar à página de login"},
new langitem(){_i=139 ,fr="Très basse",en="Very low",cn="非常低",sp="Muy bajo",cr="Veoma nisko",cl="Molt baix",pt="Muito baixo "},
new langitem(){_i=140 ,fr="Basse",en="Low",cn="低",sp="Bajo",cr="Nisko",cl="Baix",pt="Baixo"},
new langitem(){_i=141 ,fr="Moyenne",en="Medium",cn="中等",sp="Medio",cr="Srednje",cl="Medi",pt="Médio"},
new langitem(){_i=142 ,fr="Haute",en="High",cn="高",sp="Alto",cr="Visoko",cl="Alt",pt="Alto"},
new langitem(){_i=143 ,fr="Très haute",en="Very high" ,cn="非常高",sp="Muy alto",cr="Veoma visoko",cl="Molt alt",pt="Muito alto"},
new langitem(){_i=144 ,fr="Ultra",en="Ultra" ,cn="顶级",sp="Ultra",cr="Ultra",cl="Ultra",pt="Ultra"},
new langitem(){_i=145 ,fr="Eteint",en="Turn off" ,sp="apagar",cn="关闭",cr="Isključi",cl="apagar",pt="Desligar"},//blockly
new langitem(){_i=146 ,fr="Allume",en="Turn on" ,sp="encender",cn="打开",cr="Uključi",cl="encendre",pt="Ligar"},
new langitem(){_i=147 ,fr="Défini la couleur",en="Set color" ,sp="establecer color",cn="设置颜色",cr="Postavi boju",cl="establir color",pt="Definir cor"},
new langitem(){_i=148 ,fr="pour",en="for" ,sp="para",cn="for",cr="za",cl="per",pt="para"},
new langitem(){_i=149 ,fr="Rouge {V:100}%, Vert {V:100}%, Bleu {V:100}%",en="Red {V:100}%, Green {V:100}%, Blue {V:100}%" ,sp="Rojo {V:100}%, Verde {V:100}%, Azul {V:100}%" ,cn="红 {V:100}%, 绿 {V:100}%, 蓝 {V:100}%",cr="Crvena {V:100}%, Zelena {V:100}%, Plava {V:100}%",cl="Vermell {V:100}%, Verd {V:100}%, Blau {V:100}%",pt="Vermelho {V:100}%, Verde {V:100}%, Azul {V:100}% "},
new langitem(){_i=150 ,fr="Composante rouge",en="Red component" ,cn="红色元件",cr="Crvena komponenta",cl="Component vermell" ,pt="Componente Vermelho "},
new langitem(){_i=151 ,fr="Composante verte",en="Green component" ,cn="绿色元件",cr="Zelena komponenta",cl="",pt="Component Verde"},
new langitem(){_i=152 ,fr="Composante bleue",en="Blue component" ,cn="蓝色元件",cr="Plava komponenta",cl="",pt="Componente Azul"},
new langitem(){_i=153 ,fr="Capteur de distance (valeur entre 0 et 1)",en="Distance sensor (value between 0 and 1)" ,sp="sensor de distancia",cn="距离传感器",cr="Senzor udaljenosti",cl="",pt="Sensor de distância (valor entre 0 e 1) "},
new langitem(){_i=154 ,fr="Vrai",en="True",sp="verdadero" ,cn="真",cr="Istinit",cl="veritable" ,pt="Verdadeiro"},
new langitem(){_i=155 ,fr="Faux",en="False",sp="falso" ,cn="假",cr="Lažan",cl="fals" ,pt="Falso"},
new langitem(){_i=156 ,fr="Ligne détectée",en="Line detected",sp="línea detectada" ,cn="检测边线",cr="Linija prepoznata",cl="línia detectada",pt="Linha detetada "},
new langitem(){_i=157 ,fr="Objet détecté",en="Object detected",sp="Objeto detectado" ,cn="检测对象",cr="Objekt prepoznat",cl="Objecte detectat",pt="Objeto detetado"},
new langitem(){_i=158 ,fr="Défini la puissance du moteur",en="Set motor power" ,sp="establecer la potencia del motor" ,cn="设定电机功率",cr="Postavi snagu motora",cl="establir la potència del motor",pt="Definir potência motor"},
new langitem(){_i=159 ,fr="à",en="to" ,sp="a" ,cn="to",cr="na",cl="a",pt="a"},
new langitem(){_i=160 ,fr="Défi terminé !",en="Challenge finished!" ,sp="¡Desafío terminado!" ,cn="挑战完成！",cr="Vježba je završena!",cl="Desafiament acabat!",pt="Desafio terminado!"},
new langitem(){_i=161 ,fr="Niveau",en="Level" ,sp="Nivel" ,cn="等级",cr="Zadatak",cl="Nivell",pt="Nível"},
new langitem(){_i=162 ,fr="terminé",en="finished" ,sp="terminado" ,cn="完成",cr="gotov",cl="acabat",pt="terminado"},
new langitem(){_i=163 ,fr="(édition...)",en="(edit...)" ,sp="(editar ...)" ,cn="(编辑...)",cr="(uredi...)",cl="(editar ...)",pt="(editar...)"},
new langitem(){_i=164 ,fr="Voulez-vous vraiment vous déconnecter ?",en="Do you really want to logout?" ,cn="确定退出？",sp="¿Realmente quieres cerrar sesión?",cr="Da li se stvarno želiš odjaviti?",cl="Realment vols tancar sessió?",pt="Pretende mesmo sair?"},
new langitem(){_i=165 ,fr="Effacer définitivement l'utilisateur",en="Sure you want to delete user" ,cn="确认删除用户",sp="Seguro que quieres eliminar el usuario",cr="Sigurno želite izbrisati korisnika",cl="Segur que vols eliminar l'usuari",pt="Pretende mesmo eliminar utilizador?"},
new langitem(){_i=166 ,fr="Tout effacer",en="Delete all" ,cn="全部删除",sp="Eliminar todo",cr="Izbrisati sve",cl="Eliminar tot",pt="Eliminar todos"},
new langitem(){_i=167 ,fr="Exporter",en="Export" ,cn="导出",sp=" Exportar",cr="Izvoz", cl="Exportar",pt="Exportar"},
new langitem(){_i=168 ,fr="Configure les groupes d'utilisateurs",en="Setup the users groups" ,cn="设置用户组",sp=" Configurar los grupos de usuarios",cr="Postavljanje korisničkih grupa", cl="Configurar els grups d'usuaris",pt="Configurar os grupos de utilizadores"},
new langitem(){_i=169 ,fr="Filtre",en="Filter" ,cn="过滤器",sp=" Filtro",cr="Filter", cl="Filtre",pt="Filtrar"},
new langitem(){_i=170 ,fr="Enregistrement d'un fichier texte",en="Save a text file" ,cn="保存文本文件",sp=" Guardar un archivo de texto",cr="Spremite tekstualnu datoteku",cl="Desar un fitxer de text",pt="Guardar ficheiro de texto"},
new langitem(){_i=171 ,fr="Nom(s) des scènes",en="Scenes name(s)" ,cn="场景名称",sp=" Nombre(s) de escenario(s)",cr="Naziv(i) vježbe" ,cl="Nom(s) d'escenari(s)", pt="Nome(s) da(s) cena(s)"},
new langitem(){_i=172 ,fr="Editeur de scènes",en="Scenes editor" ,cn="场景编辑器",sp=" Editor de escenarios",cr="Uređivanje vježbi", cl="Editor d'escenaris",pt="Editor de cenas"},
new langitem(){_i=173 ,fr="Editeur de systèmes",en="Devices editor" ,cn="设备编辑器",sp=" Editor de sistemas",cr="Uređivanje uređaja",cl="Editor de sistemes",pt="Editor de dispositivos"},
new langitem(){_i=174 ,fr="Effacer définitivement le groupe",en="Really delete the group" ,cn="确认删除该组",sp=" Eliminar definitivamente el grupo",cr="Stvarno izbrisati grupu", cl="Eliminar definitivament el grup",pt="Eliminar mesmo o grupo"},
new langitem(){_i=175 ,fr="Ecraser",en="Overwrite" ,cn="覆盖",sp="",cl="",cr="Pisati preko",pt="Overwrite"},
new langitem(){_i=176 ,fr="Le fichier est en lecture seule",en="The file is read-only" ,cn="文件是只读的",sp="",cl="",cr="Datoteka je samo za čitanje",pt="O ficheiro é apenas de leitura"},
new langitem(){_i=177 ,fr="Chargement de la liste des scènes",en="Loading scenes list" ,cn="加载场景列表",sp="",cl="",cr="Učitavanje popisa vježbi",pt="A carregar lista de cenas"},
new langitem(){_i=178 ,fr="Chargement de la liste des programmes",en="Loading programs list" ,cn="加载程序列表",sp="",cl="",cr="Učitavanje popisa programa",pt="A carregar lista de programas"},
new langitem(){_i=179 ,fr="Défini l'angle en degrés",en="Set angle (degrees)" ,cn="设置角度 (度)",sp="",cl="",cr="",pt="Definir ângulo (graus)"},
new langitem(){_i=180 ,fr="Variables",en="Variables" ,cn="变量",sp="",cl="",cr="Varijable",pt="Variáveis"},
new langitem(){_i=181 ,fr="Echec de l'initialisation de la session multi utilisateurs",en="Online multi users session initialization failed" ,cn="",sp="",cl="",cr="",pt="Inicialização da sessão multi utilizadores online falhou servidor"},
new langitem(){_i=182 ,fr="Vous devez disposer d'une licence Premium pour activer le mode multi utilisateurs en ligne",en="You must use a Premium license to use the online multi users mode" ,cn="",sp="",cl="",cr="",pt="Tem de utilizar uma licença Premium para usar o modo multi-utilizador online"},
new langitem(){_i=183 ,fr="Echec de l'initialisation de la session multi utilisateurs: plus de slot disponible sur le serveur",en="Online multi users session initialization failed: no more slot available on server" ,cn="",sp="",cl="",cr="",pt="Initialização da sessão multi-utilizadores online falhou: não existe slot disponível no servidor "},
new langitem(){_i=184 ,fr="Echec de l'initialisation de la session multi utilisateurs: pas de réponse du serveur",en="Online multi users session initialization failed: no answer from server" ,cn="",sp="",cl="",cr="",pt="Inicialização da sessão multi-utilizadores online falhou: nenhuma resposta do servidor "},
new langitem(){_i=185 ,fr="Votre licence est encore active pour",en="Your license is still active during" ,cn="",sp="",cl="",cr="",pt="A sua licença ainda está ativa durante "},
new langitem(){_i=186 ,fr="jours",en="days" ,cn="",sp="",cl="",cr="",pt="dias"},
new langitem(){_i=187 ,fr="Demande de renouvellement",en="Renewal request" ,cn="",sp="",cl="",cr="",pt="Pedido de renovação "},
new langitem(){_i=188 ,fr="Code simulation multi utilisateurs :",en="Multi users simulation code:" ,cn="",sp="",cl="",cr="",pt="Código simulação multi-utilzadores:"},
new langitem(){_i=189 ,fr="Code simulation multi utilisateurs",en="Multi users simulation code" ,cn="",sp="",cl="",cr="",pt="Código simulação multi-utilzadores"},
new langitem(){_i=190 ,fr="Code de session multi utilisateurs non valide",en="Multi users session code is not valid" ,cn="",sp="",cl="",cr="",pt="Código de sessão multi-utilizadores não é válido"},
new langitem(){_i=191 ,fr="Le code de partage est erronné",en="The sharing code is not valid" ,cn="",sp="",cl="",cr="",pt="O código de partilha não é válido"},
new langitem(){_i=192 ,fr="Impossible de rejoindre la session multi utilisateurs:",en="Cannot reach the multi users session:" ,cn="",sp="",cl="",cr="",pt="Não é possível alcançar a sessão multi-utilizadores"},
new langitem(){_i=193 ,fr="le nombre maximum d'utilisateurs est déjà atteint",en="The maximum number of users is already reached" ,cn="",sp="",cl="",cr="",pt="O número máximo de utilizadores já foi alcançado"},
new langitem(){_i=194 ,fr="Connexion à la session multi utilisateurs et chargement de la scène",en="Connecting to multi users session and scene downloading" ,cn="",sp="",cl="",cr="",pt="A conectar à sessão multi-utilizadores e a fazer download da cena"},
new langitem(){_i=195 ,fr="Echec à la connexion à la session multi utilisateurs: pas de réponse du serveur",en="Online multi users session connection failed: no answer from server" ,cn="",sp="",cl="",cr="",pt="Conexão à sessão multi-utilizadores online falhou: nenhuma resposta do servidor "},
new langitem(){_i=196 ,fr="Echec à la connexion à la session multi utilisateurs",en="Online multi users session connection failed" ,cn="",sp="",cl="",cr="",pt="Conexão à sessão multi-utilizadores online falhou"},
new langitem(){_i=197 ,fr="La connexion avec le serveur multi utilisateurs a été interrompue",en="The connection with the multi users server has been stopped" ,cn="",sp="",cl="",cr="",pt="A conexão com o servidor multi-utilizadores foi interrompida"},
new langitem(){_i=198 ,fr="Pseudonyme",en="Alias" ,cn="",sp="",cl="",cr="",pt="Alias"},
new langitem(){_i=199 ,fr="Non connecté",en="Not connected" ,cn="",sp="",cl="",cr="",pt="Não conectado"},
new langitem(){_i=200 ,fr="Entrez l'URL du serveur (serveur local 127.0.0.1 si vide) :",en="Enter the URL of the server (local server 127.0.0.1 if void):" ,cn="",sp="",cl="",cr="",pt="Introduzir o URL do servidor (servidor local 127.0.0.1 se vazio):"},
new langitem(){_i=201 ,fr="URL",en="URL" ,cn="",sp="",cl="",cr="",pt="URL"},
new langitem(){_i=202 ,fr="URL non valide",en="Invalid URL" ,cn="",sp="",cl="",cr="",pt="URL inválido "},
new langitem(){_i=203 ,fr="Continuer",en="Continue" ,cn="",sp="",cl="",cr="",pt="Continuar"},
new langitem(){_i=204 ,fr="Ou chercher un serveur disponible dans le cloud",en="Or search for an available server in the cloud" ,cn="",sp="",cl="",cr="",pt="Ou procurar um servidor disponível na cloud"},
new langitem(){_i=205 ,fr="Code de session en multi utilisateurs :",en="Multi users session code:" ,cn="",sp="",cl="",cr="",pt="Código sessão multi-utilizadores:"},
new langitem(){_i=206 ,fr="Quitte l'éditeur d'interface",en="Quit interface editor" ,cn="",sp="",cl="",cr="",pt="Sair do editor de interface"},
new langitem(){_i=207 ,fr="Exporte le programme",en="Export program" ,cn="",sp="",cl="",cr="",pt="Exportar programa"},
new langitem(){_i=208 ,fr="Export d'un programme Scratch",en="Export a Scratch program" ,cn="",sp="",cl="",cr="",pt="Exportar um programa Scratch"},
new langitem(){_i=209 ,fr="Quitte l'éditeur Python",en="Quit python editor" ,cn="",sp="",cl="",cr="",pt="Sair do editor Python"},
new langitem(){_i=210 ,fr="Jouer le fréquence",en="Play sound at frequency of" ,cn="",sp="",cl="",cr="",pt="Tocar som na frequência de"},
new langitem(){_i=211 ,fr="Hz pendant",en="Hz for" ,cn="",sp="",cl="",cr="",pt="Hz durante"},
new langitem(){_i=212 ,fr="secondes",en="secondes" ,cn="",sp="",cl="",cr="",pt="segundos"},
new langitem(){_i=213 ,fr="Capteur d'intensité lumineuse (valeur entre 0 et 1)",en="Light intensity sensor (value between 0 and 1)" ,cn="",sp="",cl="",cr="",pt="Sensor de intensidade de luz (valor entre 0 e 1) "},
new langitem(){_i=214 ,fr="Capteur de d'intensité sonore (valeur entre 0 et 1)",en="Loundness sensor (value between 0 and 1)" ,cn="",sp="",cl="",cr="",pt="Sensor de intensidade de som (valor entre 0 e 1) "},
new langitem(){_i=215 ,fr="Stoppe le programme pour le ou les systèmes",en="Stop the program for the system(s)",cn="",sp="",cl="",cr="",pt="Parar o programa para o(s) sistema(s) "},
new langitem(){_i=216 ,fr="Cette scène contient un ou plusieurs éléments soumis à droits d'utilisation, rapprochez-vous svp du créateur de cette scène pour obtenir plus d'informations à ce sujet",en="This scene contains one or more elements subject to rights of use, please contact the creator of this scene for more information on this subject" ,cn="",sp="",cl="",cr="",pt="Esta cena contém um ou mais elementos sujeitos a direitos de utilização, por favor contactar o criador desta cena para mais informações sobre este assunto"},
new langitem(){_i=217 ,fr="Lien Rotation Ext : impossible de créer un lien avec l'objet",en="Rotation Ext Link: failed to create a link with object" ,cn="",sp="",cl="",cr="",pt="Rotation Ext Link: falha ao criar link com o objeto"},
new langitem(){_i=218 ,fr=": objet non trouvé",en=": object not found" ,cn="",sp="",cl="",cr="",pt=": objeto não encontrado"},
new langitem(){_i=219 ,fr="Le code est erronné",en="Invalid code" ,cn="",sp="",cl="",cr="",pt="Código inválido"},
new langitem(){_i=220 ,fr="Lien Double fixe: impossible de créer un lien avec l'objet",en="Double fixed link: failed to create a link with object" ,cn="",sp="",cl="",cr="",pt="Link fixo duplicado: falha ao criar link com objeto"},
new langitem(){_i=221 ,fr="Import d'un programme Scratch",en="Import a Scratch program" ,cn="",sp="",cl="",cr="",pt="Importar um programa Scratch"},
new langitem(){_i=222 ,fr="Importe un programme",en="Import a program" ,cn="",sp="",cl="",cr="",pt="Importar um programa "},
new langitem(){_i=223 ,fr="Envoie le programme dans un système (robot) réel",en="Send the program to a real device" ,cn="",sp="",cl="",cr="",pt="Enviar o programa para um dispositivo real"},
new langitem(){_i=224 ,fr="Export d'un programme pour Microbit",en="Export a program for Microbit" ,cn="",sp="",cl="",cr="",pt="Exportar um programa para Microbit "},
new langitem(){_i=225 ,fr="Le programme est téléchargé vers la carte Micro:bit et démarrera dés le transfert terminé",en="The program is uploaded to the Micro:bit card and will be launched as soon as the transfer will be complete" ,cn="",sp="",cl="",cr="",pt="O programa é transferido para a placa Micro:bit e será executado assim que a transferência for concluída "},
new langitem(){_i=226 ,fr="Export d'un programme pour Arduino",en="Export a program for Arduino" ,cn="",sp="",cl="",cr="",pt="Exportar um programa para Arduino "},
new langitem(){_i=227 ,fr="Simplifie la géométrie",en="Simplify geometry" ,cn="",sp="",cl="",cr="",pt="Simplificar geometria"},

new langitem(){_i=228 ,fr="Shift = déplacer un élément",en="Shift=drag item" ,cn="",sp="",cl="",cr="",pt="Shift=arrastar item "},
new langitem(){_i=229 ,fr="Ignoré;Dynamique (forme convexe uniquement);Statique;Pour suivi de ligne",en="Not used;Dynamic (convex shape only);Static;For line following" ,cn="",sp="",cl="",cr="",pt="Não utilizado; Dinâmico (apenas figura convexa);Estático;Para seguimento de linha "},
new langitem(){_i=230 ,fr="Erreur à la génération du programme, vérifiez que le programme source ne comporte pas d'erreur",en="Error while generating code, verify that source code has no error" ,cn="",sp="",cl="",cr="",pt="Erro ao gerar código, verificar se o código fonte contém algum erro"},
new langitem(){_i=231 ,fr="Chargement d'un fichier texte",en="Loading a text file" ,cn="",sp="",cl="",cr="",pt="Carregar um ficheiro de texto"},


new langitem(){_i=232 ,fr="Met le port",en="Set port" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=233 ,fr="Défini le port",en="Set port" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=234 ,fr="comme",en="as" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=235 ,fr="Entrée",en="Input" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=236 ,fr="Sortie",en="Output" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=237 ,fr="Etat du port",en="Stat for port" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=238 ,fr="Quitte l'éditeur de systèmes",en="Quit devices editor" ,cn="",sp="",cl="",cr="",pt="Sair do editor de dispositivos"},
new langitem(){_i=239 ,fr="Mettre",en="Set" ,cn="",sp="",cl="",cr="",pt="Definir"},
new langitem(){_i=240 ,fr="à la valeur",en="to value" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=241 ,fr="Sauvegarde le programme du système dans le cloud",en="Save the device program to the cloud" ,cn="",sp="",cl="",cr="",pt=""},
new langitem(){_i=242 ,fr="Valeur du port",en="Port value" ,cn="",sp="",cl="",cr="",pt=""},


new langitem(){_i=10000 ,fr="Evènements#6#00bfff\r\nContrôle#7#19abff\r\nOpérateurs#8#59c059\r\nMise au point#200#808080",
en="Events#6#00bfff\r\nControl#7#19abff\r\nOperators#8#59c059\r\nDebug#200#808080" ,
cn="事件#6#00bfff\r\n控制#7#19abff\r\n操作符#8#59c059\r\n调试#200#808080",
sp="Eventos#6#00bfff\r\nControlar#7#19abff\r\nOperadores#8#59c059\r\nDepurar#200#808080" ,
cr="Događaji#6#00bfff\r\nUpravljanje#7#19abff\r\nOperatori#8#59c059\r\nPrikaži#200#808080" ,
cl=" Esdeveniments#6#00bfff\r\ncontrolar#7#19abff\r\nOperadors#8#59c059\r\nDepurar#200#808080" ,
pt="Eventos#6#00bfff\r\nControlo#7#19abff\r\nOperadores#8#59c059\r\nDebug#200#808080" },//pal blockly


new langitem(){_i=10001 ,
fr="starter#6#6000001#Quand le programme démarre#006080#00bfff\r\nstarter#6#6000002#Quand la touche {V[espace;haut;bas;droite;gauche;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:espace} est pressée#006080#00bfff\r\nstarter#6#6000003#Quand la touche {V[espace;haut;bas;droite;gauche;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:espace} est relâchée#006080#00bfff\r\nforever#7#7000002#Pour toujours{2:^}#105080#19abff\r\nif#7#7000003#Si {B} alors#105080#19abff\r\nifelse#7#7000004#Si {B} alors{2:autrement}#105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nbvalue#8#8000009#{B} et {B}#306030#59c059\r\nbvalue#8#800000a#{B} ou {B}#306030#59c059\r\nbvalue#8#800000b#non {B}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#Valeur aléatoire entre {V:0} et {V:100}#306030#59c059\r\nregular#7#7000001#Attendre {V:1} secondes#105080#19abff\r\nregular#7#7000005#Attendre jusqu'à {B}#105080#19abff\r\nloop#7#7000006#répéter jusqu'à {B}{2:^}#105080#19abff\r\nloop#7#7000007#Répéter {V} fois{2:^}#105080#19abff\r\nregular#200#fff0001#Ouvrir la console#404040#808080\r\nregular#200#fff0002#Fermer le console#404040#808080\r\nregular#200#fff0003#Afficher {V}#404040#808080\r\nvalue#200#fff0004#Valeur de {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X}#202020#c0c0c0" ,

en="starter#6#6000001#When starts up#006080#00bfff\r\nstarter#6#6000002#When {V[space;up;down;right;left;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:space} key is pressed#006080#00bfff\r\nstarter#6#6000003#When {V[space;up;down;right;left;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:space} key is released#006080#00bfff\r\nforever#7#7000002#Forever{2:^}#105080#19abff\r\nif#7#7000003#If {B} then#105080#19abff\r\nifelse#7#7000004#If {B} then{2:else}#105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nbvalue#8#8000009#{B} and {B}#306030#59c059\r\nbvalue#8#800000a#{B} or {B}#306030#59c059\r\nbvalue#8#800000b#not {B}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#Random value between {V:0} and {V:100}#306030#59c059\r\nregular#7#7000001#Wait {V:1} seconds#105080#19abff\r\nregular#7#7000005#Wait until {B}#105080#19abff\r\nloop#7#7000006#Repeat until {B}{2:^}#105080#19abff\r\nloop#7#7000007#Repeat {V} times{2:^}#105080#19abff\r\nregular#200#fff0001#Open console#404040#808080\r\nregular#200#fff0002#Close console#404040#808080\r\nregular#200#fff0003#Print {V}#404040#808080\r\nvalue#200#fff0004#Value of {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X}#202020#c0c0c0" ,

cn="starter#6#6000001#当启动时#006080#00bfff\r\nstarter#6#6000002#当 {V[space;up;down;right;left;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:space} 键被按下时#006080#00bfff\r\nstarter#6#6000003#当 {V[space;up;down;right;left;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:space} 键松开时#006080#00bfff\r\nforever#7#7000002#永久{2:^}#105080#19abff\r\nif#7#7000003#If {B} then#105080#19abff\r\nifelse#7#7000004#If {B} then{2:else}#105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nbvalue#8#8000009#{B} and {B}#306030#59c059\r\nbvalue#8#800000a#{B} or {B}#306030#59c059\r\nbvalue#8#800000b#not {B}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#随机值介于 {V:0} 到 {V:100} 之间#306030#59c059\r\nregular#7#7000001#等待 {V:1} 秒#105080#19abff\r\nregular#7#7000005#等待 直到 {B}#105080#19abff\r\nloop#7#7000006#重复直到 {B}{2:^}#105080#19abff\r\nloop#7#7000007#重复 {V}（按次数）{2:^}#105080#19abff\r\nregular#200#fff0001#打开控制台#404040#808080\r\nregular#200#fff0002#关必控制台#404040#808080\r\nregular#200#fff0003#打印 {V}#404040#808080\r\nvalue#200#fff0004#Value of {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X}#202020#c0c0c0",

sp="starter#6#6000001#al iniciar#006080#00bfff\r\nstarter#6#6000002#al presionar tecla {V[espacio;flecha arriba;flecha abajo;flecha derecha;flecha izquierda;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:espacio}#006080#00bfff\r\nstarter#6#6000003#al liberar la tecla {V[espacio;flecha arriba;flecha abajo;flecha derecha;flecha izquierda;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:espacio}#006080#00bfff\r\nforever#7#7000002#por siempre{2:^}#105080#19abff\r\nif#7#7000003#si {B} entonces#105080#19abff\r\nifelse#7#7000004#si {B} entonces{2:si no}#105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nbvalue#8#8000009#{B} y {B}#306030#59c059\r\nbvalue#8#800000a#{B} o {B}#306030#59c059\r\nbvalue#8#800000b#no {B}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#número aleatorio entre {V:0} y {V:100}#306030#59c059\r\nregular#7#7000001#esperar {V:1} segundos#105080#19abff\r\nregular#7#7000005#esperar hasta que {B}#105080#19abff\r\nloop#7#7000006#repetir hasta que {B}{2:^}#105080#19abff\r\nloop#7#7000007#repetir {V} veces{2:^}#105080#19abff\r\nregular#200#fff0001#abrir consola#404040#808080\r\nregular#200#fff0002#cerrar consola#404040#808080\r\nregular#200#fff0003#Imprimir {V}#404040#808080\r\nvalue#200#fff0004#Value of {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X}#202020#c0c0c0" ,

cr="starter#6#6000001#Kada se pokrene#006080#00bfff\r\nstarter#6#6000002#Kada {V[razmak;gore;dolje;desno;lijevo;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:razmak} tipka je pritisnuta#006080#00bfff\r\nstarter#6#6000003#Kada {V[razmak;gore;dolje;desno;lijevo;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:razmak} tipka je otpuštena#006080#00bfff\r\nforever#7#7000002#Stalno ponavljaj{2:^}#105080#19abff\r\nif#7#7000003#Ako {B} onda#105080#19abff\r\nifelse#7#7000004#Ako {B} onda{2:inače}   #105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nbvalue#8#8000009#{B} i {B}#306030#59c059\r\nbvalue#8#800000a#{B} ili {B}#306030#59c059\r\nbvalue#8#800000b#nije {B}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#Slučajan broj između {V:0} i {V:100}#306030#59c059\r\nregular#7#7000001#Čekaj {V:1} sekundi#105080#19abff\r\nregular#7#7000005#Čekaj dok nije {B}#105080#19abff\r\nloop#7#7000006#Ponavljaj dok nije {B}{2:^}#105080#19abff\r\nloop#7#7000007#Ponovi {V} puta{2:^}#105080#19abff\r\nregular#200#fff0001#Otvori konzolu#404040#808080\r\nregular#200#fff0002#Zatvori konzolu#404040#808080\r\nregular#200#fff0003#Prikaži {V}#404040#808080\r\nvalue#200#fff0004#Value of {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X}#202020#c0c0c0",

cl="starter#6#6000001#A l'iniciar#006080#00bfff\r\nstarter#6#6000002#Al pressionar tecla {V[espai;fletxa amunt;fletxa avall;fletxa dreta;fletxa esquerra;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;i;z;0;1;2;3;4;5;6;7;8;9]:Espai}#006080#00bfff\r\nstarter#6#6000003#A l'alliberar la tecla {V[espai;fletxa amunt;fletxa avall;fletxa dreta;fletxa esquerra; a;b;c;d;i;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;i;z;0;1;2;3;4;5;6;7;8;9]:Espai}#006080#00bfff\r\nforever#7#7000002#Per sempre {2:^}#105080#19abff\r\nif#7#7000003#Si {B} llavors#105080#19abff\r\nifelse#7#7000004#Si {B} llavors{2: si no}#105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nbvalue#8#8000009#{B} i {B}#306030#59c059\r\nbvalue#8#800000a#{B} o {B}#306030#59c059\r\nbvalue#8#800000b#No {B}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#Nombre aleatori entre {V:0} i {V:100}#306030#59c059\r\nregular#7#7000001#Esperar {V:1} segons#105080#19abff\r\nregular#7#7000005#Esperar fins que {B}#105080#19abff\r\nloop#7#7000006#Repetir fins que {B}{2: ^}#105080#19abff\r\nloop#7#7000007#Repetir {V} vegades{2: ^}#105080#19abff\r\nregular#200#fff0001#Obrir consola#404040#808080\r\nregular#200#fff0002#Tancar consola#404040#808080\r\nregular#200#fff0003#Imprimir {V}#404040#808080\r\nvalue#200#fff0004#Value of {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X}#202020#c0c0c0",

pt="starter#6#6000001#Quando arranca#006080#00bfff\r\nstarter#6#6000002#Quando tecla {V[space;up;down;right;left;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:space} é premida#006080#00bfff\r\nstarter#6#6000003#Quando tecla {V[space;up;down;right;left;a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z;0;1;2;3;4;5;6;7;8;9]:space} é libertada#006080#00bfff\r\nforever#7#7000002#Para sempre{2:^}#105080#19abff\r\nif#7#7000003#Se {B} então#105080#19abff\r\nifelse#7#7000004#Se {B} então{2:else}#105080#19abff\r\nbvalue#8#8000006#{V} < {V}#306030#59c059\r\nbvalue#8#8000007#{V} = {V}#306030#59c059\r\nbvalue#8#8000008#{V} > {V}#306030#59c059\r\nbvalue#8#8000009#{B} e {B}#306030#59c059\r\nbvalue#8#800000a#{B} ou {B}#306030#59c059\r\nbvalue#8#800000b#é falso que {B}#306030#59c059\r\nvalue#8#8000002#{V} + {V}#306030#59c059\r\nvalue#8#8000003#{V} - {V}#306030#59c059\r\nvalue#8#8000004#{V} * {V}#306030#59c059\r\nvalue#8#8000005#{V} / {V}#306030#59c059\r\nvalue#8#800000c#Valor aleatório entre {V:0} e {V:100}#306030#59c059\r\nregular#7#7000001#Esperar {V:1} segundos#105080#19abff\r\nregular#7#7000005#Esperar até {B}#105080#19abff\r\nloop#7#7000006#Repetir até {B}{2:^}#105080#19abff\r\nloop#7#7000007#Repetir {V} vezes{2:^}#105080#19abff\r\nregular#200#fff0001#Abrir consola#404040#808080\r\nregular#200#fff0002#Fechar consola#404040#808080\r\nregular#200#fff0003#Mostrar {V}#404040#808080\r\nvalue#200#fff0004#Valor de {V[Position X;Position Y;Position Z;Rotation X;Rotation Y;Rotation Z]:Position X} #202020#c0c0c0" },//pal programme


new langitem(){_i=10002 ,
fr="mBot#2#ff6699",
en="mBot#2#ff6699" ,
cn="mBot#2#ff6699" ,
sp="mBot#2#ff6699",
cr="mBot#2#ff6699",
cl="mBot#2#ff6699",
pt="mBot #2#ff6699" },//palrobot

new langitem(){_i=10003 ,
fr="regular#2#e000008#Mot. droit {V:100}% et Mot. gauche {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Led droite R{V:100}% V{V:0}% B{V:0}%#f06080#f0bfff\r\nregular#2#e00000a#Led gauche R{V:100}% V{V:0}% B{V:0}%#f06080#f0bfff\r\nbvalue#2#e000001#Capteur de ligne droit#706025#e6bf4c\r\nbvalue#2#e000002#Capteur de ligne gauche#706025#e6bf4c\r\nvalue#2#e000000#Distance capteur us en cm#706025#e6bf4c",
en="regular#2#e000008#Right mot. {V:100}% and Left. mot. {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Right led R{V:100}% G{V:0}% B{V:0}%#f06080#f0bfff\r\nregular#2#e00000a#Left led R{V:100}% G{V:0}% B{V:0}%#f06080#f0bfff\r\nbvalue#2#e000001#Right line sensor#706025#e6bf4c\r\nbvalue#2#e000002#Left line sensor#706025#e6bf4c\r\nvalue#2#e000000#Us sensor distance in cm#706025#e6bf4c",
cn="regular#2#e000008#右侧电机. {V:100}% & 左侧电机. {V:100}%#f06080#f0bfff\r\nregular#2#e000009#右侧指示灯 红{V:100}% 绿{V:0}% 蓝{V:0}%#f06080#f0bfff\r\nregular#2#e00000a#左侧指示灯 红{V:100}% 绿{V:0}% 蓝{V:0}%#f06080#f0bfff\r\nbvalue#2#e000001#右侧边线传感器#706025#e6bf4c\r\nbvalue#2#e000002#左侧边线传感器#706025#e6bf4c\r\nvalue#2#e000000#距离传感器（检测单位为厘米）#706025#e6bf4c",
sp="regular#2#e000008#motor derecha {V:100}% y motor izquierda{V:100}%#f06080#f0bfff\r\nregular#2#e000009#Led derecha R {V:100}% G {V:0}% B {V:0}%#f06080#f0bfff\r\nregular#2#e00000a#Led izquierda R {V:100}% G {V:0}% B {V:0}%#f06080#f0bfff\r\nbvalue#2#e000001#Sensor de línea derecha#706025#e6bf4c\r\nbvalue#2#e000002#Sensor de línea izquierda#706025#e6bf4c\r\nvalue#2#e000000#Distancia del sensor de ultasonidos. En cm#706025#e6bf4c",
cr="regular#2#e000008#Desni motor {V:100}% i lijevi motor {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Desna LED C{V:100}% Z{V:0}% P{V:0}%#f06080#f0bfff\r\nregular#2#e00000a#Lijeva LED C{V:100}% Z{V:0}% P{V:0}%#f06080#f0bfff\r\nbvalue#2#e000001#Desni senzor linije#706025#e6bf4c\r\nbvalue#2#e000002#Lijevi senzor linije#706025#e6bf4c\r\nvalue#2#e000000#US senzor udaljenosti u cm#706025#e6bf4c",
cl="regular#2#e000008#motor dreta {V:100}% i motor esquerra {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Led dreta R {V:100}% G {V:0}% B {V:0}%#f06080#f0bfff\r\nregular#2#e00000a#Led esquerra R {V:100}% G {V:0}% B {V:0}%#f06080#f0bfff\r\nbvalue#2#e000001#Sensor de línia dreta#706025#e6bf4c\r\nbvalue#2#e000002#Sensor de línia esquerra#706025#e6bf4c\r\nvalue#2#e000000#Distància de el sensor de ultasonidos. En cm#706025#e6bf4c",
pt="regular#2#e000008#Motor dto. {V:100}% e Motor esq. {V:100}% #f06080#f0bfff\r\nregular#2#e000009#Led dto. R{V:100}% G{V:0}% B{V:0}% #f06080#f0bfff\r\nregular#2#e00000a#Led esq. R{V:100}% G{V:0}% B{V:0}% #f06080#f0bfff\r\nbvalue#2#e000001#Sensor de linha direito #706025#e6bf4c\r\nbvalue#2#e000002#Sensor de linha esquerdo #706025#e6bf4c\r\nvalue#2#e000000#Sensor de distância Us em cm #706025#e6bf4c" },

new langitem(){_i=10004 ,
fr="Tello#2#ff6699",
en="Tello#2#ff6699",
cn="Tello#2#ff6699",
sp="Tello#2#ff6699",
cr="Tello#2#ff6699",
cl="Tello#2#ff6699",
pt="Tello #2#ff6699"},//paltello

new langitem(){_i=10005 ,
fr="regular#2#e000000#Décoller#000000#101010\r\nregular#2#e000001#Atterrir#000000#101010\r\nregular#2#e000003#Monter {V:50}cm#000000#101010\r\nregular#2#e000004#Descendre {V:50}cm#000000#101010\r\nregular#2#e000005#Aller à gauche {V:50}cm#000000#101010\r\nregular#2#e000006#Aller à droite {V:50}cm#000000#101010\r\nregular#2#e000007#Avancer {V:50}cm#000000#101010\r\nregular#2#e000008#Reculer {V:50}cm#000000#101010\r\nregular#2#e000009#Tourner {V:90}degrés sens horaire#000000#101010\r\nregular#2#e00000a#Tourner {V:90}degrés sens anti horaire#000000#101010\r\nregular#2#e00000b#Aller vers le the mission pad x{V:50}cm y{V:50}cm z{V:50}cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Valeur de {V[Position X;Position Y;Position Z;Rotation;Vitesse X;Vitesse Y;Vitesse Z;Vitesse rotation]:Position Y}#202020#c0c0c0",
en="regular#2#e000000#Take off#000000#101010\r\nregular#2#e000001#Land#000000#101010\r\nregular#2#e000003#Fly up {V:50}cm#000000#101010\r\nregular#2#e000004#Fly down {V:50}cm#000000#101010\r\nregular#2#e000005#Fly left {V:50}cm#000000#101010\r\nregular#2#e000006#Fly right {V:50}cm#000000#101010\r\nregular#2#e000007#Fly forward {V:50}cm#000000#101010\r\nregular#2#e000008#Fly backward {V:50}cm#000000#101010\r\nregular#2#e000009#Rotate {V:90}degree clockwise#000000#101010\r\nregular#2#e00000a#Rotate {V:90}degree counter clockwise#000000#101010\r\nregular#2#e00000b#Fly to the mission pad x{V:50}cm y{V:50}cm z{V:50}cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Value of {V[Position X;Position Y;Position Z;Rotation;Speed X;Speed Y;Speed Z;Rotation speed]:Position Y}#202020#c0c0c0",
cn="regular#2#e000000#起飞#000000#101010\r\nregular#2#e000001#着陆#000000#101010\r\nregular#2#e000003#向上飞行 {V:50}cm#000000#101010\r\nregular#2#e000004#向下飞行 {V:50}cm#000000#101010\r\nregular#2#e000005#向左飞行 {V:50}cm#000000#101010\r\nregular#2#e000006#向右飞行 {V:50}cm#000000#101010\r\nregular#2#e000007#向前飞行 {V:50}cm#000000#101010\r\nregular#2#e000008#向后飞行 {V:50}cm#000000#101010\r\nregular#2#e000009#顺时针旋转 {V:90}#000000#101010\r\nregular#2#e00000a#逆时针旋转 {V:90}#000000#101010\r\nregular#2#e00000b#飞行到任务点 x{V:50}cm y{V:50}cm z{V:50}cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Value of {V[Position X;Position Y;Position Z;Rotation;Speed X;Speed Y;Speed Z;Rotation speed]:Position Y}#202020#c0c0c0",
sp="regular#2#e000000#Despegar#000000#101010\r\nregular#2#e000001#Tierra#000000#101010\r\nregular#2#e000003#Volar hacia arriba {V:50} cm#000000#101010\r\nregular#2#e000004#Volar hacia abajo {V:50} cm#000000#101010\r\nregular#2#e000005#Volar a la izquierda {V:50} cm#000000#101010\r\nregular#2#e000006#Volar a la derecha {V:50} cm#000000#101010\r\nregular#2#e000007#Volar hacia adelante {V:50} cm#000000#101010\r\nregular#2#e000008#Volar hacia atrás {V:50} cm#000000#101010\r\nregular#2#e000009#Girar {V:90} grados en sentido horario#000000#101010\r\nregular#2#e00000a#Gire {V:90} grados en sentido antihorario#000000#101010\r\nregular#2#e00000b#Vuela a la plataforma de la misión x {V:50} cm y {V:50} cm z {V:50} cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Value of {V[Position X;Position Y;Position Z;Rotation;Speed X;Speed Y;Speed Z;Rotation speed]:Position Y}#202020#c0c0c0",
cr="regular#2#e000000#Poleti#000000#101010\r\nregular#2#e000001#Sleti#000000#101010\r\nregular#2#e000003#Leti gore {V:50}cm#000000#101010\r\nregular#2#e000004#Leti dolje {V:50}cm#000000#101010\r\nregular#2#e000005#Leti lijevo {V:50}cm#000000#101010\r\nregular#2#e000006#Leti desno {V:50}cm#000000#101010\r\nregular#2#e000007#Leti naprijed {V:50}cm#000000#101010\r\nregular#2#e000008#Leti unatrag {V:50}cm#000000#101010\r\nregular#2#e000009#Rotiraj se {V:90}stupnjeva u smjeru kazaljke na satu#000000#101010\r\nregular#2#e00000a#Rotiraj se {V:90}stupnjeva u smjeru suprotnom od kazaljke na satu#000000#101010\r\nregular#2#e00000b#Leti do misije x{V:50}cm y{V:50}cm z{V:50}cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Value of {V[Position X;Position Y;Position Z;Rotation;Speed X;Speed Y;Speed Z;Rotation speed]:Position Y}#202020#c0c0c0",
cl="regular#2#e000000#Enlairar#000000#101010\r\nregular#2#e000001#Terra#000000#101010\r\nregular#2#e000003#Volar cap amunt {V:50} cm#000000#101010\r\nregular#2#e000004#Volar cap avall {V:50} cm#000000#101010\r\nregular#2#e000005#Volar a l'esquerra {V:50} cm#000000#101010\r\nregular#2#e000006#Volar a la dreta {V:50} cm#000000#101010\r\nregular#2#e000007#Volar cap endavant {V:50} cm#000000#101010\r\nregular#2#e000008#Volar cap enrere {V:50} cm#000000#101010\r\nregular#2#e000009#Girar {V:90} graus en sentit horari#000000#101010\r\nregular#2#e00000a#Gireu {V:90} graus en sentit antihorari#000000#101010\r\nregular#2#e00000b#Vola a la plataforma de la missió x {V:50} cm i {V:50} cm z {V:50} cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Value of {V[Position X;Position Y;Position Z;Rotation;Speed X;Speed Y;Speed Z;Rotation speed]:Position Y}#202020#c0c0c0",
pt="regular#2#e000000#Levantar voo #000000#101010\r\nregular#2#e000001#Aterrar #000000#101010\r\nregular#2#e000003#Voar para cima {V:50}cm #000000#101010\r\nregular#2#e000004#Voar para baixo {V:50}cm #000000#101010\r\nregular#2#e000005#Voar para esquerda {V:50}cm #000000#101010\r\nregular#2#e000006#Voar para direita {V:50}cm #000000#101010\r\nregular#2#e000007#Voar para a frente {V:50}cm #000000#101010\r\nregular#2#e000008#Voar para trás {V:50}cm #000000#101010\r\nregular#2#e000009#Rodar {V:90}graus sentido horário #000000#101010\r\nregular#2#e00000a#Rodar {V:90}graus sentido anti-horário #000000#101010\r\nregular#2#e00000b#Voar até à base da missão x{V:50}cm y{V:50}cm z{V:50}cm {V[m-1;m1;m2;m3;m4;m5;m6;m7;m8]:m1}#000000#101010\r\nvalue#2#e00000c#Valor de {V[Position X;Position Y;Position Z;Rotation;Speed X;Speed Y;Speed Z;Rotation speed]:Position Y} #202020#c0c0c0" },//paltello

new langitem(){_i=10006 ,
fr="Anges et démons#2#ff6699",
en="Angel and Daemon#2#ff6699",
cn="Angel and Daemon#2#ff6699",
sp="Ángel y demonio#2#ff6699",
cr="Anđeli i Demoni#2#ff6699",
cl="Àngel i demoni#2#ff6699",
pt="Angel e Daemon #2#ff6699" },//palrobot

new langitem(){_i=10007 ,
fr="regular#2#e000008#Mot. droit {V:100}% et Mot. gauche {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Tirer un projectile#f06080#f0bfff\r\nvalue#2#e000006#Distance à un ennemi en cm#f06080#f0bfff\r\nvalue#2#e000005#Distance à autre chose qu'un ennemi en cm#f06080#f0bfff",
en="regular#2#e000008#Right mot. {V:100}% and Left. mot. {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Fire a projectile#f06080#f0bfff\r\nvalue#2#e000006#Distance to an enemy in cm#f06080#f0bfff\r\nvalue#2#e000005#Distance to something else than an enemy in cm#f06080#f0bfff",
cn="regular#2#e000008#右侧电机. {V:100}% & 左侧电机. {V:100}%#f06080#f0bfff\r\nregular#2#e000007#发射炮弹#f06080#f0bfff\r\nvalue#2#e000006#与敌人的距离（厘米）#f06080#f0bfff\r\nvalue#2#e000005#与敌人以外东西的距离（厘米）#f06080#f0bfff",
sp="regular#2#e000008#motor derecha {V:100}% y motor izquierda {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Dispara un proyectil#f06080#f0bfff\r\nvalue#2#e000006#Distancia a un enemigo en cm#f06080#f0bfff\r\nvalue#2#e000005#Distancia a algo más que un enemigo en cm#f06080#f0bfff",
cr="regular#2#e000008#Desni motor {V:100}% i lijevi motor {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Ispali projektil#f06080#f0bfff\r\nvalue#2#e000006#Udaljenost od neprijatelja u cm#f06080#f0bfff\r\nvalue#2#e000005#Udaljenost od nečega što nije neprijatelj u cm#f06080#f0bfff",
cl="regular#2#e000008#motor dreta {V:100}% i motor esquerra {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Dispara un projectil#f06080#f0bfff\r\nvalue#2#e000006#Distància a un enemic en cm#f06080#f0bfff\r\nvalue#2#e000005#Distància a alguna cosa més que un enemic en cm#f06080#f0bfff",
pt="regular#2#e000008#Motor dto. {V:100}% e Motor esq. {V:100}% #f06080#f0bfff\r\nregular#2#e000007#Disparar um projéctil #f06080#f0bfff\r\nvalue#2#e000006#Distância até ao inimigo em cm #f06080#f0bfff\r\nvalue#2#e000005#Distância até outra coisa que não o inimigo em cm #f06080#f0bfff" },

new langitem(){_i=10008 ,
fr="Codey Rocky#2#ff6699",
en="Codey Rocky#2#ff6699",
cn="Codey Rocky#2#ff6699",
sp="Codey Rocky#2#ff6699",
cr="Codey Rocky#2#ff6699",
cl="Codey Rocky#2#ff6699",
pt="Codey Rocky #2#ff6699" },

new langitem(){_i=10009 ,
fr="regular#2#e000000#Afficher {V:hello} jusqu'à fait#803350#ff6699\r\nregular#2#e000001#Effacer l'écran#803350#ff6699\r\nregular#2#e000002#Mettre l'indicateur {V[rouge;vert;bleu]:rouge} à la valeur de couleur {V:255}#803350#ff6699\r\nregular#2#e000003#{V[Avancer;Reculer;Tourner à droite;Tourner à gauche]:Avancer} à la puissance {V:50} %#805020#ff974c\r\nregular#2#e000004#Stopper le mouvement#805020#ff974c\r\nregular#2#e000005#Roue gauche à la puissance {V:50} % et roue droite à la puissance {V:50} %#805020#ff974c\r\nvalue#2#e000006#intensité lumière réfléchie#706025#e6bf4c\r\nvalue#2#e000007#intensité lumière IR réfléchie#706025#e6bf4c\r\nvalue#2#e000008#valeur de la couleur {V[rouge;verte;bleue]:rouge} détectée#706025#e6bf4c",
en="regular#2#e000000#Show {V:hello} until done#803350#ff6699\r\nregular#2#e000001#Clear screen#803350#ff6699\r\nregular#2#e000002#Set the indicator {V[red;green;blue]:red} with color value {V:255}#803350#ff6699\r\nregular#2#e000003#{V[Move forward;Move backward;Turn right;Turn left]:Move forward} at power {V:50} %#805020#ff974c\r\nregular#2#e000004#Stop motion#805020#ff974c\r\nregular#2#e000005#Left wheel at power {V:50} % and right wheel at power {V:50} %#805020#ff974c\r\nvalue#2#e000006#reflected light intensity#706025#e6bf4c\r\nvalue#2#e000007#reflected infrared light intensity#706025#e6bf4c\r\nvalue#2#e000008#the {V[red;green;blue]:red} color value detected#706025#e6bf4c",
cn="regular#2#e000000#显示{V:hello} 直到完成#803350#ff6699\r\nregular#2#e000001#清除屏幕#803350#ff6699\r\nregular#2#e000002#设置颜色指标 {V[红;绿;蓝]:红} 数值格式 {V:255}#803350#ff6699\r\nregular#2#e000003#{V[向前移动;向后移动;向右转;向左转]:向前移动} at 行走动力 {V:50} %#805020#ff974c\r\nregular#2#e000004#停止运动#805020#ff974c\r\nregular#2#e000005#左侧轮子功率 {V:50} % & 右侧轮子功率 {V:50} %#805020#ff974c\r\nvalue#2#e000006#反射光的强度#706025#e6bf4c\r\nvalue#2#e000007#反射红外光强度#706025#e6bf4c\r\nvalue#2#e000008#检测到的颜色值 {V[红;绿;蓝]:红}#706025#e6bf4c",
sp="regular#2#e000000#Mostrar {V:hola} hasta que termine#803350#ff6699\r\nregular#2#e000001#Borrar pantalla#803350#ff6699\r\nregular#2#e000002#Configure el indicador {V[rojo;verde;azul]:rojo} con valor de color {V:255}#803350#ff6699\r\nregular#2#e000003#{V[Avanzar;Retroceder;Girar a la derecha;Girar a la izquierda]:Avanzar} en la potencia {V:50}%#805020#ff974c\r\nregular#2#e000004#Detener el movimiento#805020#ff974c\r\nregular#2#e000005#Potencia rueda izquierda {V:50}% y potencia rueda derecha {V:50}%#805020#ff974c\r\nvalue#2#e000006#intensidad de luz reflejada#706025#e6bf4c\r\nvalue#2#e000007#intensidad de luz infrarroja reflejada#706025#e6bf4c\r\nvalue#2#e000008#Valor de color {V[rojo;verde;azul]:rojo} detectado#706025#e6bf4c",
cr="regular#2#e000000#Prikaži {V:bok} dokle nije gotovo#803350#ff6699\r\nregular#2#e000001#Očisti zaslon#803350#ff6699\r\nregular#2#e000002#Postavi indikator {V[crvena;zelena;plava]:crvena} s vrijednoću boje {V:255}#803350#ff6699\r\nregular#2#e000003#{V[Kreni naprijed;Kreni unazad;Skreni desno;Skreni lijevo]:Kreni naprijed} snagom {V:50} %#805020#ff974c\r\nregular#2#e000004#Zaustavi kretanje#805020#ff974c\r\nregular#2#e000005#Lijevi kotač vrti se snagom {V:50} % i desni kotač snagom {V:50} %#805020#ff974c\r\nvalue#2#e000006#jačina odbijene svjetlosti#706025#e6bf4c\r\nvalue#2#e000007#jačina odbijene infracrvene svjetlosti#706025#e6bf4c\r\nvalue#2#e000008#Vrijednost {V[crvene;zelene;plave]:crvene} prepoznate boje#706025#e6bf4c",
cl="regular#2#e000000#Mostra {V:hola} fins que acabi#803350#ff6699\r\nregular#2#e000001#Esborrar pantalla#803350#ff6699\r\nregular#2#e000002#Configureu l'indicador {V[vermell;verd;blau]:vermell} amb valor de color {V:255}#803350#ff6699\r\nregular#2#e000003#{V[Avançar;Retrocedir;Girar a la dreta;Gira a l'esquerra]:Avançar} a la potència {V:50}%#805020#ff974c\r\nregular#2#e000004#Aturar el moviment#805020#ff974c\r\nregular#2#e000005#Potència roda esquerra {V:50}% i potència roda dreta {V:50}%#805020#ff974c\r\nvalue#2#e000006#Intensitat de llum reflectida#706025#e6bf4c\r\nvalue#2#e000007#Intensitat de llum infraroja reflectida#706025#e6bf4c\r\nvalue#2#e000008#Valor de color {V[vermell;verd;blau]:vermell} detectat#706025#e6bf4c",
pt="regular#2#e000000#Mostrar {V:hello} até completar #803350#ff6699\r\nregular#2#e000001#Limpar ecrã #803350#ff6699\r\nregular#2#e000002#Definir o indicador {V[red;green;blue]:red} com valor da cor {V:255}#803350#ff6699\r\nregular#2#e000003#{V[Move forward;Move backward;Turn right;Turn left]:Move forward} com potência {V:50} % #805020#ff974c\r\nregular#2#e000004#Parar #805020#ff974c\r\nregular#2#e000005#Roda esquerda com potência {V:50} % e Roda direita com potência {V:50} % #805020#ff974c\r\nvalue#2#e000006#intensidade da luz refletida #706025#e6bf4c\r\nvalue#2#e000007#intensidade da luz infravermelha refletida #706025#e6bf4c\r\nvalue#2#e000008#detetada a cor {V[red;green;blue]:red}  #706025#e6bf4c" },


new langitem(){_i=10010 ,
fr="Manager#2#ffffff",
en="Manager#2#ffffff",
cn="管理#2#ffffff",
sp="Gestor#2#ffffff",
cr="Upravitelj#2#ffffff",
cl="Gestor#2#ffffff",
pt="Manager #2#ffffff" },//manager





new langitem(){_i=10011 ,
fr="value#2#e000000#Nombre de systèmes démarrés dans {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000001#Démarrer des systèmes dans {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000002#Stopper des systèmes dans {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000004#Sélectionner les systèmes dans {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000005#Cacher les systèmes dans {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000006#Montrer les systèmes dans {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e000003#Nombre de systèmes dans {V[$syslist$]} entrés en contact avec {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000007#Définir le nombre d'étapes à {V:1}#202020#c0c0c0\r\nregular#2#e000008#Définir le niveau {V:1} comme terminé#202020#c0c0c0\r\nregular#2#e000009#Définir le défi comme perdu et afficher {V}#202020#c0c0c0\r\nvalue#2#e00000a#Propriété {V[Position X;Position Y;Position Z]:Position Y} pour le système {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000b#Réinitialiser les systèmes dans {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e00000c#Nombre de systèmes dans {V[$syslist$]} en contact avec {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000d#Réinitialiser nombre de systèmes dans {V[$syslist$]} entrés en contact avec {V[$syslist$]}#202020#c0c0c0",
en="value#2#e000000#Number of started systems in {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000001#Start systems in {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000002#Stop systems in {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000004#Select systems in {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000005#Hide systems in {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000006#Show systems in {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e000003#Number of systems in {V[$syslist$]} that had a collision with {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000007#Set steps number to {V:1}#202020#c0c0c0\r\nregular#2#e000008#Set level {V:1} as terminated#202020#c0c0c0\r\nregular#2#e000009#Define the challenge as lost and display {V}#202020#c0c0c0\r\nvalue#2#e00000a#Property {V[X position;Y position;Z position]:Y position} for system {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000b#Reset systems in {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e00000c#Number of systems in {V[$syslist$]} in collision with {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000d#Reset number of systems in {V[$syslist$]} that had a collision with {V[$syslist$]}#202020#c0c0c0",
cn="value#2#e000000#启动的系统数 {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000001#启动的系统 {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000002#停止的系统 {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000004#选择系统 {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000005#隐藏系统 {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000006#显示系统 {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e000003#具有碰撞{V[$syslist$]}的 系统数{V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000007#设置步骤数 {V:1}#202020#c0c0c0\r\nregular#2#e000008#设置最终等级 {V:1}#202020#c0c0c0\r\nregular#2#e000009#定义挑战为消失或显示 {V}#202020#c0c0c0\r\nvalue#2#e00000a#系统 {V[$syslist$]} 属性 {V[X 方向;Y 方向;Z 方向]:Y 方向}  #202020#c0c0c0\r\nregular#2#e00000b#Reset systems in {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e00000c#Number of systems in {V[$syslist$]} in collision with {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000d#Reset number of systems in {V[$syslist$]} that had a collision with {V[$syslist$]}#202020#c0c0c0",
sp="value#2#e000000#Número de sistemas iniciados en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000001#Iniciar sistemas en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000002#Detener sistemas en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000004#Seleccione sistemas en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000005#Ocultar sistemas en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000006#Mostrar sistemas en {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e000003#Número de sistemas en {V[$syslist$]} que tuvieron una colisión con {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000007#Establecer el número de pasos en {V:1}#202020#c0c0c0\r\nregular#2#e000008#Establecer el nivel {V:1} como terminado#202020#c0c0c0\r\nregular#2#e000009#Definir el desafío como perdido y muestre {V}#202020#c0c0c0\r\nvalue#2#e00000a#Propiedad {V[posición X;posición Y;posición Z]:posición Y} para el sistema {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000b#Reset systems in {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e00000c#Number of systems in {V[$syslist$]} in collision with {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000d#Reset number of systems in {V[$syslist$]} that had a collision with {V[$syslist$]}#202020#c0c0c0",
cr="value#2#e000000#Broj pokrenutih sustava u {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000001#Pokretanje sustava u {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000002#Zaustavljanje sustava u {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000004#Odabir sustava u {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000005#Sakrij sustav u {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000006#Pokaži sustav u {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e000003#Broj sustava u {V[$syslist$]} koji su došli u dodir sa {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000007#Broj koraka postavite na {V:1}#202020#c0c0c0\r\nregular#2#e000008#Postavi zadatak {V:1} kao završen#202020#c0c0c0\r\nregular#2#e000009#Označi vježbu kao izgubljenu i prikaži {V}#202020#c0c0c0\r\nvalue#2#e00000a#Svojstvo {V[X položaj;Y položaj;Z položaj]:Y položaj} za sustav {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000b#Reset systems in {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e00000c#Number of systems in {V[$syslist$]} in collision with {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000d#Reset number of systems in {V[$syslist$]} that had a collision with {V[$syslist$]}#202020#c0c0c0",
cl="value#2#e000000#Nombre de sistemes iniciats en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000001#Iniciar sistemes en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000002#Aturar sistemes en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000004#Seleccioneu sistemes en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000005#Amaga sistemes en {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000006#Mostra sistemes en {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e000003#Nombre de sistemes en {V[$syslist$]} que van tenir una col·lisió amb {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e000007#Establir el número de passos en {V:1}#202020#c0c0c0\r\nregular#2#e000008#Establir el nivell {V:1} com acabat#202020#c0c0c0\r\nregular#2#e000009#Definir el desafiament com perdut i mostri {V}#202020#c0c0c0\r\nvalue#2#e00000a#Propietat {V[posició X;posició I;posició Z]:posició I} per al sistema {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000b#Reset systems in {V[$syslist$]}#202020#c0c0c0\r\nvalue#2#e00000c#Number of systems in {V[$syslist$]} in collision with {V[$syslist$]}#202020#c0c0c0\r\nregular#2#e00000d#Reset number of systems in {V[$syslist$]} that had a collision with {V[$syslist$]}#202020#c0c0c0",
pt="value#2#e000000#Número de sistemas iniciados em {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e000001#Iniciar sistemas em {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e000002#Parar sistemas em {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e000004#Selecionar sistemas em {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e000005#Esconder sistemas em {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e000006#Mostrar sistemas em {V[$syslist$]} #202020#c0c0c0\r\nvalue#2#e000003#Número de sistemas em {V[$syslist$]} que tiveram uma colisão com {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e000007#Definir número de passos a {V:1} #202020#c0c0c0\r\nregular#2#e000008#Definir nível {V:1} como terminado #202020#c0c0c0\r\nregular#2#e000009#Definir o desafio como perdido e exibir {V} #202020#c0c0c0\r\nvalue#2#e00000a#Propriedade {V[X position;Y position;Z position]:Y position} para o sistema {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e00000b#Efetuar reset aos sistemas em {V[$syslist$]} #202020#c0c0c0\r\nvalue#2#e00000c#Número de sistemas em {V[$syslist$]} em colisão com {V[$syslist$]} #202020#c0c0c0\r\nregular#2#e00000d#Efetuar reset ao número de sistemas em {V[$syslist$]} que tiveram uma colisão com {V[$syslist$]} #202020#c0c0c0" },

new langitem(){_i=10012 ,
fr="minibot#2#ff6699",
en="minibot#2#ff6699",
cn="minibot#2#ff6699",
sp="minibot#2#ff6699",
cr="minibot#2#ff6699",
cl="Minibot#2#ff6699",
pt="minibot #2#ff6699"}//mini


,new langitem(){_i=10013 ,
fr="regular#2#e000008#Mot. droit {V:100}% et Mot. gauche {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Couleur R{V:100}% V{V:0}% B{V:0}%#f06080#f0bfff\r\nbvalue#2#e000000#Détecteur proximité#706025#e6bf4c",
en="regular#2#e000008#Right mot. {V:100}% and Left. mot. {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Color R{V:100}% G{V:0}% B{V:0}%#f06080#f0bfff\r\nbvalue#2#e000000#Proximity sensor#706025#e6bf4c",
cn="regular#2#e000008#右侧电机. {V:100}% & 左侧电机. {V:100}%#f06080#f0bfff\r\nregular#2#e000009#颜色 红{V:100}% 绿{V:0}% 蓝{V:0}%#f06080#f0bfff\r\nbvalue#2#e000000#接近传感器#706025#e6bf4c",
sp="regular#2#e000008#Motor derecha{V:100}% y motor izquierda {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Color R {V:100}% G {V:0}% B {V:0}%#f06080#f0bfff\r\nbvalue#2#e000000#Sensor de proximidad#706025#e6bf4c",
cr="regular#2#e000008#Desni motor {V:100}% i lijevi motor {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Boja C{V:100}% Z{V:0}% P{V:0}%#f06080#f0bfff\r\nbvalue#2#e000000#Senzor bliske udaljenosti#706025#e6bf4c",
cl="regular#2#e000008#Motor dreta {V:100}% i motor esquerra {V:100}%#f06080#f0bfff\r\nregular#2#e000009#Color R {V:100}% G {V:0}% B {V:0}%#f06080#f0bfff\r\nbvalue#2#e000000#Sensor de proximitat#706025#e6bf4c",
pt="regular#2#e000008#Motor dto. {V:100}% e Motor esq. {V:100}% #f06080#f0bfff\r\nregular#2#e000009#Cor R{V:100}% G{V:0}% B{V:0}% #f06080#f0bfff\r\nbvalue#2#e000000#Sensor de proximidade#706025#e6bf4c" }

,new langitem(){_i=10014 ,
fr="Dash#2#ff6699",
en="Dash#2#ff6699",
cn="Dash#2#ff6699",
sp="Dash#2#ff6699",
cr="Dash#2#ff6699",
cl="Dash#2#ff6699",
pt="Dash #2#ff6699" }

,new langitem(){_i=10015 ,
fr="regular#2#e000008#Mot. droit {V:100}% et Mot. gauche {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Tourner la tête à {V:0} degrés#f06080#f0bfff\r\nregular#2#e000006#Afficher oeil {V:7}#f06080#f0bfff\r\nvalue#2#e000000#Distance capteur en cm#706025#e6bf4c",
en="regular#2#e000008#Right mot. {V:100}% and Left. mot. {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Turn head {V:0} degrees#f06080#f0bfff\r\nregular#2#e000006#Show eye {V:7}#f06080#f0bfff\r\nvalue#2#e000000#Sensor distance in cm#706025#e6bf4c",
cn="regular#2#e000008#右侧电机. {V:100}% & 左侧电机. {V:100}%#f06080#f0bfff\r\nregular#2#e000007#转向 {V:0} 度#f06080#f0bfff\r\nregular#2#e000006#显示 {V:7}#f06080#f0bfff\r\nvalue#2#e000000#距离传感器（检测单位为厘米）#706025#e6bf4c",
sp="regular#2#e000008#motor derecha {V:100}% y motor izquierda {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Gire la cabeza {V:0} grados#f06080#f0bfff\r\nregular#2#e000006#Mostrar ojo {V:7}#f06080#f0bfff\r\nvalue#2#e000000#Distancia del sensor en cm#706025#e6bf4c",
cr="regular#2#e000008#Desni motor {V:100}% i lijevi motor {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Okreni glavu {V:0} stupnjeva#f06080#f0bfff\r\nregular#2#e000006#Pokaži oko {V:7}#f06080#f0bfff\r\nvalue#2#e000000#Senzor udaljenosti u cm#706025#e6bf4c",
cl="regular#2#e000008#motor dreta {V:100}% i motor esquerra {V:100}%#f06080#f0bfff\r\nregular#2#e000007#Gireu el cap {V:0} graus#f06080#f0bfff\r\nregular#2#e000006#Mostrar ull {V:7}#f06080#f0bfff\r\nvalue#2#e000000#Distància de el sensor en cm#706025#e6bf4c",
pt="regular#2#e000008#Motor dto. {V:100}% e Motor esq. {V:100}% #f06080#f0bfff\r\nregular#2#e000007#Virar cabeça {V:0} graus #f06080#f0bfff\r\nregular#2#e000006#Mostrar olho {V:7} #f06080#f0bfff\r\nvalue#2#e000000#Distância do sensor em cm#706025#e6bf4c" }//dash


  

 };

}
