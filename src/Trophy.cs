/*
 * Shows trophy badges from saved per-venue counts. Start reads twenty integer counts from
 * PlayerPrefs once, and each count defaults to 0 when its key is absent. Each frame, Update checks
 * twenty venue flags, and for every flag that is set it activates the five shared badge objects in
 * order, up to that venue's count. Levels build up, so a count of 3 shows white, yellow and blue,
 * while 0 shows none. Update only activates, so badges already shown stay shown, and when several
 * flags are set the highest of their counts decides what appears.
 */
using UnityEngine;

public class Trophy : MonoBehaviour
{
    /// <summary>
    /// These five objects are shared by every venue and form levels 1 to 5 in the order white,
    /// yellow, blue, red, superstar.
    /// </summary>
    public GameObject mwhite;
    public GameObject myellow;
    public GameObject mblue;
    public GameObject mred;
	public GameObject msuperstar;
    /// <summary>
    /// PlayerPrefs key names; any code that saves a count must use exactly these strings for Start
    /// to find it.
    /// </summary>
    private string ManchesterBangerKey = "ManchesterBanger";
    private string SheffieldBangerKey = "SheffieldBanger";
    private string BuxtonBangerKey = "BuxtonBanger";
    private string Buxton8BangerKey = "Buxton8Banger";
    private string HednesfordBangerKey = "HednesfordBanger";
    private string Hednesford8BangerKey = "Hednesford8Banger";
    private string WimbledonBangerKey = "WimbledonBanger";
    private string Wimbledon8BangerKey = "Wimbledon8Banger";
    private string LochgellyBangerKey = "LochgellyBanger";
    private string IpswichBangerKey = "IpswichBanger";
    private string StokeBangerKey = "StokeBanger";
    private string LynnBangerKey = "LynnBanger";
    private string RingBangerKey = "RingBanger";
    private string MildBangerKey = "MildBanger";
    private string SkegBangerKey = "SkegBanger";
    /// <summary>
    /// A separate group of five keys with the ldw suffix, read into their own counts apart from the
    /// plain venue keys.
    /// </summary>
    private string ManchesterBangerldwKey = "ManchesterBangerldw";
    private string LochgellyBangerldwKey = "LochgellyBangerldw";
    private string IpswichBangerldwKey = "IpswichBangerldw";
    private string Hednesford8BangerldwKey = "Hednesford8Bangerldw";
    private string LynnBangerldwKey = "LynnBangerldw";
    /// <summary>
    /// Inspector values here are overwritten in Start by the saved value, or by 0 when nothing is
    /// saved.
    /// </summary>
    public int manchester = 0;
    public int sheffield = 0;
    public int buxton = 0;
    public int buxton8 = 0;
    public int hednesford = 0;
    public int hednesford8 = 0;
    public int wimbledon = 0;
    public int wimbledon8 = 0;
    public int lochgelly = 0;
    public int ipswich = 0;
    public int stoke = 0;
    public int lynn = 0;
    public int ring = 0;
    public int mild = 0;
    public int skeg = 0;
    /// <summary>
    /// Update reads these flags every frame, so setting one at runtime shows its badges on the next
    /// frame.
    /// </summary>
    public bool manchesterT = false;
    public bool sheffieldT = false;
    public bool buxtonT = false;
    public bool buxton8T = false;
    public bool hednesfordT = false;
    public bool hednesford8T = false;
    public bool wimbledonT = false;
    public bool wimbledon8T = false;
    public bool lochgellyT = false;
    public bool ipswichT = false;
    public bool stokeT = false;
    public bool lynnT = false;
    public bool ringT = false;
    public bool mildT = false;
	public bool skegT = false;
    /// <summary>
    /// These flags pair with the ldw counts by name, for example manldwt with manldw and lynldwt
    /// with lynnldw.
    /// </summary>
    public bool manldwt = false;
    public bool locldwt = false;
    public bool ipsldwt = false;
    public bool hed8ldwt = false;
    public bool lynldwt = false;
    /// <summary>
    /// Loaded from the ldw keys and tested by the last five blocks of Update.
    /// </summary>
    public int hed8ldw = 0;
    public int locldw = 0;
    public int ipsldw = 0;
    public int manldw = 0;
    public int lynnldw = 0;

    private void Start() {
        // Start runs once, so a count saved to PlayerPrefs later does not appear here unless the
        // field is set directly.
        manchester   = PlayerPrefs.GetInt(ManchesterBangerKey, 0);
        sheffield    = PlayerPrefs.GetInt(SheffieldBangerKey, 0);
        buxton       = PlayerPrefs.GetInt(BuxtonBangerKey, 0);
        buxton8      = PlayerPrefs.GetInt(Buxton8BangerKey, 0);
        hednesford   = PlayerPrefs.GetInt(HednesfordBangerKey, 0);
        hednesford8  = PlayerPrefs.GetInt(Hednesford8BangerKey, 0);
        wimbledon    = PlayerPrefs.GetInt(WimbledonBangerKey, 0);
        wimbledon8   = PlayerPrefs.GetInt(Wimbledon8BangerKey, 0);
        lochgelly    = PlayerPrefs.GetInt(LochgellyBangerKey, 0);
        ipswich      = PlayerPrefs.GetInt(IpswichBangerKey, 0);
        stoke        = PlayerPrefs.GetInt(StokeBangerKey, 0);
        lynn         = PlayerPrefs.GetInt(LynnBangerKey, 0);
        ring         = PlayerPrefs.GetInt(RingBangerKey, 0);
        mild         = PlayerPrefs.GetInt(MildBangerKey, 0);
        skeg         = PlayerPrefs.GetInt(SkegBangerKey, 0);
        // The ldw counts are read in a different order from their declaration, which does not
        // matter because each read is independent.
        hed8ldw      = PlayerPrefs.GetInt(Hednesford8BangerldwKey, 0);
        locldw       = PlayerPrefs.GetInt(LochgellyBangerldwKey, 0);
        ipsldw       = PlayerPrefs.GetInt(IpswichBangerldwKey, 0);
        manldw       = PlayerPrefs.GetInt(ManchesterBangerldwKey, 0);
        lynnldw      = PlayerPrefs.GetInt(LynnBangerldwKey, 0);
    }

    // Update is called once per frame
    public void Update()
    {
    //Manchester
    if (manchesterT == true)
    {
        // The thresholds are separate if statements with no else, so a count of 4 passes the first
        // four and shows white, yellow, blue and red.
        if (manchester >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (manchester >= 2)
            {
               myellow.SetActive(true);
            }
            if (manchester >= 3)
            {
                  mblue.SetActive(true);
            }
            if (manchester >= 4)
            {
                  mred.SetActive(true);
            }
            if (manchester >= 5)
            {
                  // Any count of 5 or more shows the superstar, so a count of 9 looks the same as
                  // 5.
                  msuperstar.SetActive(true);
            }
    }

    //Sheffield
    if (sheffieldT == true)
    {
        // Sheffield uses the same five objects, so its badges look identical to Manchester's on
        // screen.
        if (sheffield >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (sheffield >= 2)
            {
               myellow.SetActive(true);
            }
            if (sheffield >= 3)
            {
                  mblue.SetActive(true);
            }
            if (sheffield >= 4)
            {
                  mred.SetActive(true);
            }
            if (sheffield >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Buxton
    if (buxtonT == true)
    {
        // A negative count fails every test and shows nothing, just like 0.
        if (buxton >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (buxton >= 2)
            {
               myellow.SetActive(true);
            }
            if (buxton >= 3)
            {
                  mblue.SetActive(true);
            }
            if (buxton >= 4)
            {
                  mred.SetActive(true);
            }
            if (buxton >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Buxton8
    if (buxton8T == true)
    {
        // Buxton8 has its own key and count, so it can differ from Buxton's.
        if (buxton8 >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (buxton8 >= 2)
            {
               myellow.SetActive(true);
            }
            if (buxton8 >= 3)
            {
                  mblue.SetActive(true);
            }
            if (buxton8 >= 4)
            {
                  mred.SetActive(true);
            }
            if (buxton8 >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Hednesford
    if (hednesfordT == true)
    {
        // SetActive(true) is called again every frame while a condition holds; an object that is
        // already active simply stays active.
        if (hednesford >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (hednesford >= 2)
            {
               myellow.SetActive(true);
            }
            if (hednesford >= 3)
            {
                  mblue.SetActive(true);
            }
            if (hednesford >= 4)
            {
                  mred.SetActive(true);
            }
            if (hednesford >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Hednesford8
    if (hednesford8T == true)
    {
        // Hednesford8 is read from its plain key; the ldw variant is checked separately in a later
        // block.
        if (hednesford8 >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (hednesford8 >= 2)
            {
               myellow.SetActive(true);
            }
            if (hednesford8 >= 3)
            {
                  mblue.SetActive(true);
            }
            if (hednesford8 >= 4)
            {
                  mred.SetActive(true);
            }
            if (hednesford8 >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Wimbledon
    if (wimbledonT == true)
    {
        // With wimbledonT set and a count of 2, only white and yellow turn on, unless another set
        // flag has a higher count.
        if (wimbledon >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (wimbledon >= 2)
            {
               myellow.SetActive(true);
            }
            if (wimbledon >= 3)
            {
                  mblue.SetActive(true);
            }
            if (wimbledon >= 4)
            {
                  mred.SetActive(true);
            }
            if (wimbledon >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Wimbledon8
    if (wimbledon8T == true)
    {
        // Lowering wimbledon8 at runtime does not hide badges already shown, because nothing in
        // Update ever deactivates them.
        if (wimbledon8 >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (wimbledon8 >= 2)
            {
               myellow.SetActive(true);
            }
            if (wimbledon8 >= 3)
            {
                  mblue.SetActive(true);
            }
            if (wimbledon8 >= 4)
            {
                  mred.SetActive(true);
            }
            if (wimbledon8 >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Lochgelly
    if (lochgellyT == true)
    {
        // Lochgelly's plain count is checked here, and locldw is checked in its own block further
        // down.
        if (lochgelly >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (lochgelly >= 2)
            {
               myellow.SetActive(true);
            }
            if (lochgelly >= 3)
            {
                  mblue.SetActive(true);
            }
            if (lochgelly >= 4)
            {
                  mred.SetActive(true);
            }
            if (lochgelly >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Ipswich
    if (ipswichT == true)
    {
        // Ipswich has a plain count here and a separate ipsldw count checked later, each behind
        // its own flag.
        if (ipswich >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (ipswich >= 2)
            {
               myellow.SetActive(true);
            }
            if (ipswich >= 3)
            {
                  mblue.SetActive(true);
            }
            if (ipswich >= 4)
            {
                  mred.SetActive(true);
            }
            if (ipswich >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Stoke
    if (stokeT == true)
    {
        // Setting stoke to 5 directly on the component shows all five badges on the next frame
        // without touching PlayerPrefs.
        if (stoke >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (stoke >= 2)
            {
               myellow.SetActive(true);
            }
            if (stoke >= 3)
            {
                  mblue.SetActive(true);
            }
            if (stoke >= 4)
            {
                  mred.SetActive(true);
            }
            if (stoke >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //KingsLynn
    if (lynnT == true)
    {
        // This block reads lynn; lynnldw belongs to the lynldwt block at the end.
        if (lynn >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (lynn >= 2)
            {
               myellow.SetActive(true);
            }
            if (lynn >= 3)
            {
                  mblue.SetActive(true);
            }
            if (lynn >= 4)
            {
                  mred.SetActive(true);
            }
            if (lynn >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Ringwood
    if (ringT == true)
    {
        // Ringwood follows the same five thresholds, from 1 for white up to 5 for the superstar.
        if (ring >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (ring >= 2)
            {
               myellow.SetActive(true);
            }
            if (ring >= 3)
            {
                  mblue.SetActive(true);
            }
            if (ring >= 4)
            {
                  mred.SetActive(true);
            }
            if (ring >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    //Mildenhall
    if (mildT == true)
    {
        // If mildT and ringT are both set with counts 1 and 4, the combined result is white,
        // yellow, blue and red.
        if (mild >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (mild >= 2)
            {
               myellow.SetActive(true);
            }
            if (mild >= 3)
            {
                  mblue.SetActive(true);
            }
            if (mild >= 4)
            {
                  mred.SetActive(true);
            }
            if (mild >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }
	
	//Skegness
    if (skegT == true)
    {
        // A count of 0 for Skegness adds no badge, but badges already turned on by other blocks
        // remain.
        if (skeg >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (skeg >= 2)
            {
               myellow.SetActive(true);
            }
            if (skeg >= 3)
            {
                  mblue.SetActive(true);
            }
            if (skeg >= 4)
            {
                  mred.SetActive(true);
            }
            if (skeg >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    // manldwt gates the count loaded from the ManchesterBangerldw key, which is separate from the
    // manchester count.
    if (manldwt == true)
    {
        if (manldw >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (manldw >= 2)
            {
               myellow.SetActive(true);
            }
            if (manldw >= 3)
            {
                  mblue.SetActive(true);
            }
            if (manldw >= 4)
            {
                  mred.SetActive(true);
            }
            if (manldw >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    // locldw comes from the LochgellyBangerldw key and follows the same cumulative thresholds.
    if (locldwt == true)
    {
        if (locldw >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (locldw >= 2)
            {
               myellow.SetActive(true);
            }
            if (locldw >= 3)
            {
                  mblue.SetActive(true);
            }
            if (locldw >= 4)
            {
                  mred.SetActive(true);
            }
            if (locldw >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    // ipsldw comes from the IpswichBangerldw key and is independent of the plain ipswich count.
    if (ipsldwt == true)
    {
        if (ipsldw >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (ipsldw >= 2)
            {
               myellow.SetActive(true);
            }
            if (ipsldw >= 3)
            {
                  mblue.SetActive(true);
            }
            if (ipsldw >= 4)
            {
                  mred.SetActive(true);
            }
            if (ipsldw >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    // hed8ldw comes from the Hednesford8Bangerldw key.
    if (hed8ldwt == true)
    {
        if (hed8ldw >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (hed8ldw >= 2)
            {
               myellow.SetActive(true);
            }
            if (hed8ldw >= 3)
            {
                  mblue.SetActive(true);
            }
            if (hed8ldw >= 4)
            {
                  mred.SetActive(true);
            }
            if (hed8ldw >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    // The flag here is named lynldwt while the count is lynnldw, loaded from the LynnBangerldw
    // key.
    if (lynldwt == true)
    {
        if (lynnldw >= 1)
            {
                  mwhite.SetActive(true);
            }
            if (lynnldw >= 2)
            {
               myellow.SetActive(true);
            }
            if (lynnldw >= 3)
            {
                  mblue.SetActive(true);
            }
            if (lynnldw >= 4)
            {
                  mred.SetActive(true);
            }
            if (lynnldw >= 5)
            {
                  msuperstar.SetActive(true);
            }
    }

    }
}
