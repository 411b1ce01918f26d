/*
 * Runs a conference-style event app as one immediate-mode GUI behaviour that switches screens by
 * the string in menuState. Start sizes every layout value from the screen, picks a font set and
 * splash image by the nearest known width, then reads a remote version number. If that number is
 * newer than the one stored in PlayerPrefs, a download chain runs: Update polls through
 * loadingUpdate, dataLoaeded saves each file and calls loadAllData for the next one, first every
 * city's JSON and then every distinct profile image. Choosing a city copies that city's cached
 * JSON into parallel string arrays, one entry per schedule row. OnGUI draws from those arrays by
 * row index, and Update turns single touches into scrolling, inertia and row taps.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using System.Text;
using SimpleJSON;

[Serializable]
public partial class MainGUI : MonoBehaviour
{
    public GameObject arCameraObject;
    public GameObject airPlaneObject;
    /// <summary>
    /// Activated by startKuckMal once the plane has flown in, and hidden again by stopKuckMal.
    /// </summary>
    public GameObject airPlaneBodyObject;
    /// <summary>
    /// Its child MeshRenderers are switched on and off by startKuckMal and stopKuckMal, and it
    /// receives the upper-cased text through a setNewText message.
    /// </summary>
    public GameObject planeTextObject;
    public SocialMediaController socialMediaController;
    /// <summary>
    /// Start reads indexes 0 to 7 of the chosen array, so each of these three arrays needs at least
    /// eight fonts.
    /// </summary>
    public Font[] FontsIphone1;
    public Font[] FontsIphone4;
    public Font[] FontsGTI9000;

    public GUISkin mainMenuButtonSkin;
    public GUISkin menuButtonSkin;
    public GUISkin textTimeSkin;
    public GUISkin textTitleSkin;
    public GUISkin textSummarySkin;
    public GUISkin textCallbackSkin;
    public GUISkin textDetailsSkin;
    public GUISkin mainMenu_quaritoSkin;
    public GUISkin mainMenu_kuckmalSkin;
    public GUISkin mainMenu_marketingSkin;
    public GUISkin mainMenu_locationsSkin;

    public GUISkin locationsMenuSkin;
    public GUISkin scheduleTitle;
    public GUISkin scheduleTitle1;
    public GUISkin scheduleSkin;
    public GUISkin scheduleSkinActive;
    public GUISkin backButtonSkin;
    public GUISkin downloadButtonSkin;
    public GUISkin linkedinButtonSkin;
    public GUISkin normalButtonSkin;
    public GUISkin sendenButtonSkin;
    public GUISkin okButtonSkin;
    public GUISkin invisibleButton;
    public GUISkin locationsButtonSkin;
    public GUISkin scheduleButtonNotClickable;
    public GUISkin schedule;
    public GUISkin textfieldAndButton;
    public GUISkin wienButtonSkin;
    public GUISkin zurichButtonSkin;
    public GUISkin hamburgButtonSkin;
    public GUISkin kolnButtonSkin;
    public GUISkin frankfurtButtonSkin;
    public GUISkin munchenButtonSkin;
    public GUISkin takePhotoButtonSkin;
    public GUISkin facebookButtonSkin;
    public GUISkin sendmailButtonSkin;

    public Texture2D bottomButtonsImage;
    public GUISkin mapButtonSkin;

    public GUISkin detailsSpeakerName;
    public GUISkin detailsSpeakerPosition;
    public GUISkin detailsInfos;
    /// <summary>
    /// Both heights come from detailsInfos.box.CalcHeight in toDetails, and their sum is the
    /// content height of the details scroll view.
    /// </summary>
    float detailsSummaryHeight;
    float detailsTitleHeight;
    /// <summary>
    /// Set by toDetails and cleared when the details screen is left; while true, Update scrolls
    /// detailsScroll with the finger.
    /// </summary>
    bool canScrollDetails = false;
    public GUISkin textfieldGuiSkin;

    public Texture2D imgBackground;

    Vector2 detailsScroll = Vector2.zero;

    public Texture2D imgPrisaNixIcon;
    public Texture2D imgQuariTo;
    public Texture2D imgScheduleHeader;
    public Texture2D imgBG_red;
    public Texture2D imgSendmail;
    public Texture2D imgCallback;
    public Texture2D imgBottomButtonsShadow;
    public Texture2D imgScheduleButtonNormal;
    public Texture2D imgFrankfurtButton;
    public Texture2D defaultProfileImg;
    /// <summary>
    /// The inspector values are replaced in Start: the width becomes the screen width and the
    /// height keeps the button image's aspect ratio.
    /// </summary>
    public float locationsButtonsWidth;
    public float locationsButtonsHeight;
    public Texture2D imgPrisaNixButton;

    /// <summary>
    /// While false, OnGUI draws only the splash screen; the version check, the download chain or
    /// loadJsonFromFtp sets it.
    /// </summary>
    bool isDataLoaded = false;
    /// <summary>
    /// The values used in this class are main, locations, schedule, details, map, homepage,
    /// sendmail, callback, kuckmal, takingPicture and processPhoto; an unmatched value makes OnGUI
    /// draw nothing.
    /// </summary>
    string menuState = "main";
    string[] locations;

    string[] lectures;

    /// <summary>
    /// Row index of the speaker on the details, homepage, sendmail and callback screens; it is -1
    /// until toDetails runs.
    /// </summary>
    int detailsNum = -1;

    float mainButtonHeight = 120;
    float mainButtonWidth = 150;

    /// <summary>
    /// Scaled by screenSizeRatio in Start; for example 60 becomes 96 on a 960-pixel-tall screen.
    /// </summary>
    float scheduleButtonHeight = 60;
    float scheduleButtonWidth = 150;

    float bottomMenuButtonsWidth;
    float bottomMenuButtonsHeight = 40;

    /// <summary>
    /// Start sets y to the top of the schedule window, and serialiseLocation sets x to the screen
    /// centre; both hit tests measure touches against it.
    /// </summary>
    Vector2 scheduleMenuPosition;
    float scheduleMenuHeight;
    float scheduleWindowHeight;

    /// <summary>
    /// Reference layout size. screenSizeRatio is Screen.height divided by its 600, so a
    /// 960-pixel-tall screen gives 1.6 and every scaled size grows by that factor.
    /// </summary>
    Vector2 sampleScreenSize = new Vector2(400, 600);
    float screenSizeRatio;

    /// <summary>
    /// Row under a touch that began inside the list, or -1; a Moved phase clears it, so only a
    /// touch without movement frames can open a row.
    /// </summary>
    int selected = -1;
    /// <summary>
    /// Fling speed in pixels per second at the moment of release, and the time of that release;
    /// Update lerps it to zero over inertiaDuration seconds.
    /// </summary>
    float scrollVelocity = 0;
    float timeTouchPhaseEnded = 0;
    float previousDelta = 0;
    public float inertiaDuration = 0.75f;

    /// <summary>
    /// Parallel arrays with one entry per schedule row of the selected city; serialiseLocation and
    /// loadJsonFromFtp reallocate all of them to the same length, so one row index is valid in all
    /// of them.
    /// </summary>
    string[] dataTime;

    string[] dataSpeaker;

    string[] dataCompany;

    string[] dataWebsite;

    string[] dataPosition;

    string[] dataEmail;

    string[] dataTitleOfPresentation;

    string[] dataSummary;

    string[] dataCompanyLogo;

    string[] dataProfilePicture;

    string[] dataLinkedIn;

    string[] unixTime;

    string[] dataLocationTitles;

    string[] dataLocationTitles1;

    string[] dataMapUrl;

    float dataTimeWidth;
    float titleOfPresentationHeight;

    /// <summary>
    /// Gates the schedule touch handling in Update; toScheduleMenu sets it 0.1 seconds after
    /// switching, and leaving the schedule clears it.
    /// </summary>
    bool canUseScheduleMenu;

    float prisaNixWidth = 100;
    float prisaNixHeight;

    float quariToIconWidth = 130;
    float quariToIconHeight;

    float mapIconSize = 50;

    float scheduleHeaderWidth = 200;
    float scheduleHeaderHeight;

    float detailsImageWidth;
    float detailsImageHeight;

    Texture2D detailsImage;

    /// <summary>
    /// isLoadingImage marks a running image download; imageUrlToLoadNext holds the newest requested
    /// URL, and the string "null" marks that no newer request is waiting.
    /// </summary>
    bool isSpeakerImageLoaded = false;
    bool isLoadingImage = false;

    string imageUrlToLoadNext;

    float imgSendmailWidth;
    float imgSendmailHeight;

    string textName = string.Empty;
    string textPosition = string.Empty;
    string textFirma = string.Empty;
    string textEmail = string.Empty;
    string callBackTextMessage;
    /// <summary>
    /// Titles of clickable rows longer than this are cut to 25 characters and get "..." appended.
    /// </summary>
    int scheduleTitleTextLimit = 25;
    string tText;
    int iSelectedLocation;
    /// <summary>
    /// Screen y where the current touch began; the release distance from it decides between a tap
    /// and a fling.
    /// </summary>
    float scheduleScrollPositionBegin;
    public string testelosText = "MAILT IDE AMIRE KAPNI AKAROD";
    string textKuckmal = "Text einfügen";
    public GUISkin kuckmalTextSkin;

    int[] screenSizesList;

    /// <summary>
    /// Wrapped height of the city title at width Screen.width/1.8, measured in
    /// locationsButtonClick; the address box is placed just below it.
    /// </summary>
    float scheduleMainTitleCityHeight;


    /// <summary>
    /// State of the download chain. sLoadingFileName is both the URL tail and the local file name.
    /// iAssets is the phase: 0 city JSON files, 1 profile images, 2 finished. iLoadNumber indexes
    /// within the phase.
    /// </summary>
    WWW wwwLoader;
    private bool isLoadingData = false;
    int iLoadNumber;
    string sLoadingFileName;
    int iAssets;
    /// <summary>
    /// Distinct profile image file names collected from every downloaded city JSON by
    /// makeImageList, in first-seen order.
    /// </summary>
    UnityScript.Lang.Array profileImgList = new UnityScript.Lang.Array();
    /// <summary>
    /// Folder for cached files, ending in a slash because file names are appended directly.
    /// </summary>
    string motdataPath;
    /// <summary>
    /// The remote version; it is written to PlayerPrefs only when the last image has been saved.
    /// </summary>
    int databaseVersion;
    WWW wwwImageLoader;
    public Texture2D[] splashScreens;
    Texture2D splashScreen;
    bool showDefaultImage;
    TouchScreenKeyboard keyboard;

	// Use this for initialization
	public virtual System.Collections.IEnumerator Start () {
        // Start runs as a coroutine: all layout values are computed first, then it yields on the
        // version download and decides between using the cache and running the download chain.
        Debug.Log("start");
        // Created inactive; ForceShowKeyboard opens a fresh keyboard whenever a form field gains
        // focus.
        keyboard = new TouchScreenKeyboard("", TouchScreenKeyboardType.Default, true, true , false, false, string.Empty);

        keyboard.active = false;
        // Captured so stopKuckMal can put the plane back where it began.
        airPlaneStartPosition = airPlaneObject.transform.localPosition;
        // The index order here is shared with the location buttons, dataLocationTitles, dataMapUrl
        // and the cached file names, which are the lowercase name plus ".json".
        locations = new string[6];
        locations[0]="wien";
		
		locations[1]="zurich";
		
		locations[2]="hamburg";
		
		locations[3]="koln";
		
		locations[4]="frankfurt";
		
		locations[5]="munchen";
		
        // Converting the int through a string makes the division floating point, so 960/600 gives
        // 1.6 and not 1.
        screenSizeRatio = float.Parse(Screen.height.ToString())/sampleScreenSize.y;

        // Full-width button whose height keeps the image's aspect ratio; a 400x100 image on a
        // 640-wide screen gives 640/400*100 = 160.
        mainButtonHeight = float.Parse(Screen.width.ToString())/imgPrisaNixButton.width*imgPrisaNixButton.height;
        mainButtonWidth = Screen.width;

        scheduleButtonHeight = scheduleButtonHeight*screenSizeRatio;
        scheduleButtonWidth = Screen.width;

        // Each clickable row is split into two half-height lines, title above and speaker below.
        titleOfPresentationHeight = scheduleButtonHeight/2;


        // Integer division gives two thirds of the height; with 960 the window is 640 tall and its
        // top is at 480-320 = 160, so it is centred vertically.
        scheduleWindowHeight = Screen.height-Screen.height/3;
        scheduleMenuPosition.y = Screen.height/2 - scheduleWindowHeight/2;

        // Three bottom slots sit at the centre minus one width, the centre, and the centre plus
        // one width; the height keeps the image's aspect, so 640/3.5 ≈ 182.9 wide with a 300x100
        // image gives about 61 tall.
        bottomMenuButtonsWidth = Screen.width/3.5f;
        bottomMenuButtonsHeight = bottomButtonsImage.height/(bottomButtonsImage.width/bottomMenuButtonsWidth);

        mapIconSize = mapIconSize*screenSizeRatio;

        scheduleHeaderWidth = Screen.width/1.5f;
        scheduleHeaderHeight = imgScheduleHeader.height/(imgScheduleHeader.width/scheduleHeaderWidth);

        textTimeSkin.label.contentOffset = new Vector2(-15,4.5f)*screenSizeRatio;
        textTitleSkin.label.contentOffset = new Vector2(7,0)*screenSizeRatio;
        textSummarySkin.label.contentOffset = new Vector2(7,0)*screenSizeRatio;

        prisaNixWidth = prisaNixWidth*screenSizeRatio;
        prisaNixHeight = imgPrisaNixIcon.height/(imgPrisaNixIcon.width/prisaNixWidth);

        quariToIconWidth = quariToIconWidth*screenSizeRatio;
        quariToIconHeight = imgQuariTo.height/(imgQuariTo.width/quariToIconWidth);

        imgSendmailWidth = Screen.width/1.1f;
        imgSendmailHeight = imgSendmail.height/(imgSendmail.width/imgSendmailWidth);

        locationsButtonsHeight = float.Parse(Screen.width.ToString())/imgFrankfurtButton.width*imgFrankfurtButton.height;
        locationsButtonsWidth = Screen.width;
		
		// Integer division: a 640-wide screen gives 128, the width reserved for the time column
		// when sizing titles.
		dataTimeWidth = Screen.width/5;
		
		// Indexed by iSelectedLocation; the first array is the heading and the second the
		// multi-line block drawn under it.
		dataLocationTitles = new string[6];
		dataLocationTitles[0] = "WIEN - 22. OKTOBER 2013";
		dataLocationTitles[1] = "ZÜRICH - 24. OKTOBER 2013";
		dataLocationTitles[2] = "HAMBURG - 29. OKTOBER 2013";
		dataLocationTitles[3] = "KÖLN - 05. NOVEMBER 2013";
		dataLocationTitles[4] = "FRANKFURT - 07. NOVEMBER 2013";
		dataLocationTitles[5] = "MÜNCHEN - 13. NOVEMBER 2013";
		
		dataLocationTitles1 = new string[6];
		dataLocationTitles1[0] = "Schloss Wilhelminenberg \nSavoyenstraße 2 \nA-1160 Wien";
		dataLocationTitles1[1] = "World Trade Center Zürich \nLeutschenbachstraße 95 \n8050 Zürich";
		dataLocationTitles1[2] = "Empire Riverside Hotel \nBernhard-Nocht-Straße 97 \n20359 Hamburg";
		dataLocationTitles1[3] = "Wolkenburg \nMauritiussteinweg 59 \n50676 Köln";
		dataLocationTitles1[4] = "Literaturhaus Frankfurt am Main e.V. \nSchöne Aussicht 2 \n60211 Frankfurt";
		dataLocationTitles1[5] = "Rilano No. 6 Lenbach Palais \nOttostraße 6 \n80333 München";
		
		// Passed to the web view by the map button for the selected city.
		dataMapUrl = new string[6];
		dataMapUrl[0]="https://maps.google.com/maps?q=Savoyenstra%C3%9Fe+2+A-1160+Wien&ie=UTF-8&hq=&hnear=0x476d0839c561d0c7:0xf7c7e65c375cd9b7,Savoyenstra%C3%9Fe+2,+1160+Wien,+Ausztria&gl=hu&ei=6uA2Up-DCsSOtQa2mYHwBQ&ved=0CD8Q8gEwAA";
		dataMapUrl[1]="https://maps.google.com/maps?q=Leutschenbachstra%C3%9Fe+95+8050+Z%C3%BCrich&ie=UTF-8&hq=&hnear=0x479aa07659aac39d:0x90387e394338cceb,Leutschenbachstrasse+95,+CH-8050+Z%C3%BCrich,+Sv%C3%A1jc&gl=hu&ei=SuE2UrSoOMTXsgbBlYCQCQ&ved=0CC8Q8gEwAA";
		dataMapUrl[2]="https://maps.google.com/maps?q=Bernhard-Nocht-Stra%C3%9Fe+97+20359+Hamburg&ie=UTF-8&hq=&hnear=0x47b18f724ab56377:0x64820b40fc99ba49,Bernhard-Nocht-Stra%C3%9Fe+97,+D-20359+Hamburg,+Germany&gl=hu&ei=bOE2UqfPBsKctQaay4HwCQ&ved=0CFIQ8gEwBA";
		dataMapUrl[3]="https://maps.google.com/maps?q=Mauritiussteinweg+59+50676+K%C3%B6ln&ie=UTF-8&hq=&hnear=0x47bf25aae65b4fe1:0xbfdb3347a81f5f26,Mauritiussteinweg+59,+D-50676+K%C3%B6ln,+N%C3%A9metorsz%C3%A1g&gl=hu&ei=PeM2Urf_PIPNtAaXrIHIBA&ved=0CFQQ8gEwBw";
		dataMapUrl[4]="https://maps.google.com/maps?q=Sch%C3%B6ne+Aussicht+2+60211+Frankfurt&ie=UTF-8&hq=&hnear=0x47bd0ea1c27fa24b:0xf84e211e9f0b4888,Sch%C3%B6ne+Aussicht+2,+D-60311+Frankfurt,+Germany&gl=hu&ei=ZuM2UuDJKoLfswaYsYHgDw&ved=0CEAQ8gEwAA";
		dataMapUrl[5]="https://maps.google.com/maps?q=Ottostra%C3%9Fe+6+80333+M%C3%BCnchen&ie=UTF-8&hq=&hnear=0x479e75f13b94582d:0xe17dacb6d9ed8c92,Ottostra%C3%9Fe+6,+D-80333+M%C3%BCnchen,+Germany&gl=hu&ei=ueM2UoGBJcGdtQa-6YDgDQ&ved=0CC8Q8gEwAA";

        screenSizesList = new int[3];
        screenSizesList[0] = 320;
        screenSizesList[1] = 480;
        screenSizesList[2] = 640;

        // Picks the listed width nearest to the screen width. For 720 the differences are 400, 240
        // and 80, so 640 wins; on a tie the strict less-than keeps the earlier entry, so 400
        // chooses 320 over 480.
        float smallestDifference=100000;
        float widthDifference=0;
        int nearestSizeIndex=0;

        for (int i = 0; i < screenSizesList.Length; i++)
        {
            widthDifference=Mathf.Abs(float.Parse(Screen.width.ToString()) - screenSizesList[i]);
            if (widthDifference < smallestDifference)
            {
                smallestDifference = widthDifference;
                nearestSizeIndex = i;
            }
        }
        // The 320 case also lowers the time label offset from 4.5 to 4 and uses splash 0; 480 and
        // 640 both use splash 1.
        Font[] fonts = null;
        if (screenSizesList[nearestSizeIndex] == 320)
        {
            Debug.Log("iphone 1, galaxy mini 2");
            fonts = FontsIphone1;
            textTimeSkin.label.contentOffset = new Vector2(-15, 4) * screenSizeRatio;
            splashScreen = splashScreens[0];
        }
        else if (screenSizesList[nearestSizeIndex] == 480)
        {
            Debug.Log("galaxy GT-i9000");
            fonts = FontsGTI9000;
            splashScreen = splashScreens[1];
        }
        else if (screenSizesList[nearestSizeIndex] == 640)
        {
            Debug.Log("iphone 4, iphone 5");
            fonts = FontsIphone4;
            splashScreen = splashScreens[1];
        }
        // A 1136-pixel-tall screen overrides the choice with splash 2, so splashScreens needs at
        // least three entries.
        if (Screen.height == 1136)
            splashScreen = splashScreens[2];

        // Each skin takes a fixed slot of the chosen font array; the title font doubles for the
        // kuckmal field and the time font for the form fields.
        textTitleSkin.font = fonts[0];
        normalButtonSkin.font = fonts[1];
        detailsSpeakerName.font = fonts[2];
        textTimeSkin.font = fonts[3];
        detailsInfos.font = fonts[4];
        detailsInfos.box.font = fonts[4];
        detailsSpeakerPosition.font = fonts[5];
        scheduleTitle.box.font = fonts[6];
        scheduleTitle1.box.font = fonts[7];
        textfieldAndButton.textField.font = fonts[0];
        textfieldGuiSkin.textField.font = fonts[3];
        textCallbackSkin.box.font = fonts[4];


        // A 1x1 placeholder; LoadImageIntoTexture later replaces its size and pixels with the
        // downloaded image.
        detailsImage = new Texture2D(1,1,TextureFormat.RGB24, false);

        // The editor reads and writes a fixed local folder, while a device uses its persistent
        // data folder.
        if (UnityEngine.Application.isEditor)
        {
            motdataPath = "E:/work/unity3d/MOTdataloadtest" + "/";
        }
        else
        {

            motdataPath = UnityEngine.Application.persistentDataPath + "/";
        }
        // The reply body is read as an integer version. A failed request skips downloading and
        // shows whatever was cached before.
        WWW versionWWW = new WWW("http://www.eventdata.example/app/data/version.txt");
        yield return versionWWW;
        if (string.IsNullOrEmpty(versionWWW.error))
        {
            // GetInt returns 0 when no version was stored, so a first start with any positive
            // remote version downloads; a stored 3 and a remote 4 also triggers it.
            int version = PlayerPrefs.GetInt("version");
            databaseVersion = int.Parse(versionWWW.data);
            if (version < databaseVersion)
            {
                Debug.Log("need update");
                // Downloading continues frame by frame from Update. isDataLoaded becomes true when
                // every image is saved, or when a download fails.
                loadAllData();
            }
            else
            {
                isDataLoaded = true;
            }
        }
        else
        {
            Debug.Log("cant retrive version:");
            isDataLoaded = true;
        }
	}
    /// <summary>
    /// Deactivates the keyboard made in Start and opens a new one with default layout,
    /// autocorrection and multiline on, not secure and not alert; OnGUI calls it once each time a
    /// different form field gains focus.
    /// </summary>
    public virtual void ForceShowKeyboard(){
        keyboard.active=false;
        // Open soft keyboard
        TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, true, true , false, false, string.Empty);
    }
	
	// Update is called once per frame
    public float t;
    /// <summary>
    /// Working values of the inertia step and the current touch, rewritten each frame.
    /// </summary>
    public float frameVelocity;
    public Touch touch;
    public bool fInsideList;
    /// <summary>
    /// Shared with OnGUI's schedule BeginScrollView and with TouchToRowIndex, which adds its y to
    /// map a touch onto a row.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;
    bool isScheduleButtonActive;
	/// <summary>
	/// Each frame handles the Escape key, then the schedule list touches, then the details touches,
	/// then the download poll. Each touch block returns early when there isn't exactly one touch,
	/// which also skips loadingUpdate for that frame.
	/// </summary>
	public virtual void Update () {
        if (Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }
        // Clearing the flag here keeps list scrolling from acting on any other screen.
        if (menuState != ("schedule"))
        {
            canUseScheduleMenu = false;
        }
        
        if (canUseScheduleMenu)
        {
            if (Input.touchCount != 1)
            {
                // Inertia: t is the time since release divided by inertiaDuration, and Lerp clamps
                // it to 1. A 1200 px/s release, 0.375 s later with 0.75 s duration, gives t = 0.5
                // and 600 px/s, about 9.6 pixels in a 0.016 s frame.
                selected = -1;
                // keep moving at decaying speed
                if (scrollVelocity != 0)
                {
                    // slow down over time
                    t = Time.time;
                    t -= timeTouchPhaseEnded;
                    t /= inertiaDuration;
                    frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    scrollPosition.y = scrollPosition.y + (frameVelocity * Time.deltaTime);
                    if (t >= 1) scrollVelocity = 0;

                }
                return;
            }
            else
            {
                touch = Input.touches[0];
                fInsideList = IsTouchInsideList(touch.position);
                // A touch starting inside the list records the row under it and its start y, and
                // zeroing the velocity stops any running inertia.
                if (touch.phase == TouchPhase.Began && fInsideList)
                {

                    selected = TouchToRowIndex(touch.position);
                    previousDelta = 0;
                    scrollVelocity = 0;
                    scheduleScrollPositionBegin = touch.position.y;
                }
                else if ((touch.phase == TouchPhase.Canceled) || !fInsideList)
                {
                    // A cancelled touch or one outside the window drops the pending row so its
                    // release can't open details.
                    selected = -1;
                    previousDelta = 0;
                }
                else if (touch.phase == TouchPhase.Moved && fInsideList)
                {
                    // Touch y grows upward and scroll y grows as content moves up, so adding the
                    // delta makes content follow the finger. The factor is twice screenSizeRatio,
                    // so a 10-pixel move at 1.6 scrolls 32 pixels.
                    selected = -1;
                    float ratio=screenSizeRatio*2;
                    previousDelta = touch.deltaPosition.y;
                    scrollPosition.y = scrollPosition.y + touch.deltaPosition.y*ratio;
                }
                else if (touch.phase == TouchPhase.Ended && fInsideList)
                {
                    // A release counts as a tap when a row is still selected and the finger ended
                    // within 12*screenSizeRatio pixels of where it began, 19.2 at 1.6. Otherwise
                    // the last frame's delta divided by its duration becomes the fling speed.
                    if (selected > -1 && Mathf.Abs(scheduleScrollPositionBegin - touch.position.y) < 12 * screenSizeRatio)
                    {
                        Debug.Log("Player selected row " + selected);
                        toDetails(selected);
                    }
                    else
                    {
                        scrollVelocity = touch.deltaPosition.y / touch.deltaTime;
                        timeTouchPhaseEnded = Time.time;
                    }
                }
            }
        }
        
        // The details summary scrolls one to one with the finger and decays with the same inertia;
        // this block has no tap handling.
        if (canScrollDetails)
        {
            if (Input.touchCount != 1)
            {
                if (scrollVelocity != 0)
                {
                    t = Time.time;
                    t -= timeTouchPhaseEnded;
                    t /= inertiaDuration;
                    frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    detailsScroll.y = detailsScroll.y + (frameVelocity * Time.deltaTime);
                    if (t >= 1) scrollVelocity = 0;

                }
                return;
            }
            else
            {
                touch = Input.touches[0];
                // The hit rectangle matches the details scroll view drawn in OnGUI, so only
                // touches over the summary move it.
                fInsideList = IsTouchInsideDetailsSummary(touch.position);
                if (touch.phase == TouchPhase.Began && fInsideList)
                {

                    selected = TouchToRowIndex(touch.position);
                    previousDelta = 0;
                    scrollVelocity = 0;
                }
                else if ((touch.phase == TouchPhase.Canceled) || !fInsideList)
                {
                    previousDelta = 0;
                }
                else if (touch.phase == TouchPhase.Moved && fInsideList)
                {
                    previousDelta = touch.deltaPosition.y;
                    detailsScroll.y = detailsScroll.y + touch.deltaPosition.y;
                }
            }
        }
        loadingUpdate();
	}
    string activeEdit="";
    bool openingFacebook = false;
    bool leftApp;

	/// <summary>
	/// Unity can call this several times per frame for different events, so it only draws controls
	/// and changes state on button results. Until isDataLoaded it draws only the splash screen;
	/// then one menuState branch draws the whole screen.
	/// </summary>
	public virtual void OnGUI(){
        if(!isDataLoaded){
            
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),splashScreen, ScaleMode.StretchToFill);
        }else{
        // Four full-width buttons stacked at -2, -1, 0 and +1 button heights from the screen
        // middle.
        if(menuState=="main"){
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
			
			GUI.skin=mainMenu_marketingSkin;
            // One image holds two links; the pointer's x picks the left-half link or the
            // right-half link.
            if (GUI.Button(new Rect(Screen.width/2-mainButtonWidth/2, Screen.height/2-mainButtonHeight*2, mainButtonWidth, mainButtonHeight), "")){
				if (Input.mousePosition.x < (Screen.width/2))
				Application.OpenURL("https://twitter.com/example_event");
else
				Application.OpenURL("https://www.facebook.com/example.event");
}
			
			GUI.skin=mainMenu_locationsSkin;
            if (GUI.Button(new Rect(Screen.width/2-mainButtonWidth/2, Screen.height/2-mainButtonHeight, mainButtonWidth, mainButtonHeight), ""))
                menuState="locations";

            // The coroutine handle is kept so stopKuckMal can stop the fly-in when the screen is
            // left.
            GUI.skin=mainMenu_kuckmalSkin;
            if (GUI.Button(new Rect(Screen.width/2-mainButtonWidth/2, Screen.height/2, mainButtonWidth, mainButtonHeight), "")) 
            {
                menuState = "kuckmal";
                kuckMalRoutine = StartCoroutine(startKuckMal());
            }
			GUI.skin= mainMenu_quaritoSkin;
			if (GUI.Button(new Rect(Screen.width/2-mainButtonWidth/2, Screen.height/2+mainButtonHeight, mainButtonWidth, mainButtonHeight), ""))
				Application.OpenURL("http://www.studio.example/en/");
		}else if(menuState=="locations"){
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
            // The logo sits above a block as tall as six schedule rows centred on the screen,
            // using locations.Length.
            GUI.DrawTexture(new Rect(Screen.width/2-prisaNixWidth/2, Screen.height/2-scheduleButtonHeight*locations.Length/2-prisaNixHeight, prisaNixWidth, prisaNixHeight),imgPrisaNixIcon, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width/1.5f - quariToIconWidth / 4, Screen.height - bottomMenuButtonsHeight * 1.6f, quariToIconWidth, quariToIconHeight), imgQuariTo, ScaleMode.StretchToFill);
			
			GUI.skin=wienButtonSkin;
            // Six buttons from -3 to +2 button heights around the middle, so the block is centred
            // vertically.
            if (GUI.Button(new Rect(Screen.width/2-locationsButtonsWidth/2, Screen.height/2-locationsButtonsHeight*3, locationsButtonsWidth, locationsButtonsHeight), ""))
                locationsButtonClick(0);
            
            GUI.skin=zurichButtonSkin;
            if (GUI.Button(new Rect(Screen.width/2-locationsButtonsWidth/2, Screen.height/2-locationsButtonsHeight*2, locationsButtonsWidth, locationsButtonsHeight), ""))
                locationsButtonClick(1);
            
            GUI.skin=hamburgButtonSkin;
            if (GUI.Button(new Rect(Screen.width/2-locationsButtonsWidth/2, Screen.height/2-locationsButtonsHeight, locationsButtonsWidth, locationsButtonsHeight), ""))
                locationsButtonClick(2);
            
            GUI.skin=kolnButtonSkin;
            if (GUI.Button(new Rect(Screen.width/2-locationsButtonsWidth/2, Screen.height/2, locationsButtonsWidth, locationsButtonsHeight), ""))
                locationsButtonClick(3);
            
            GUI.skin=frankfurtButtonSkin;
            if (GUI.Button(new Rect(Screen.width/2-locationsButtonsWidth/2, Screen.height/2+locationsButtonsHeight, locationsButtonsWidth, locationsButtonsHeight), ""))
                locationsButtonClick(4);
            
            GUI.skin=munchenButtonSkin;
            if (GUI.Button(new Rect(Screen.width/2-locationsButtonsWidth/2, Screen.height/2+locationsButtonsHeight*2, locationsButtonsWidth, locationsButtonsHeight), ""))
                locationsButtonClick(5);

            // Left bottom slot: the centre slot's x minus one button width.
            GUI.skin=backButtonSkin;
            if (GUI.Button(new Rect(Screen.width/2-bottomMenuButtonsWidth/2-bottomMenuButtonsWidth, Screen.height-bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
				menuState="main";
		}else if(menuState=="schedule"){
            if (isDataLoaded)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), imgBackground, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(Screen.width/1.5f-quariToIconWidth/4, Screen.height - bottomMenuButtonsHeight*1.6f, quariToIconWidth, quariToIconHeight),imgQuariTo, ScaleMode.StretchToFill);
                GUI.skin = scheduleTitle;
                // Both boxes are placed above the schedule window, offset by one and a half map
                // icon sizes.
                GUI.Box(new Rect(Screen.width / 5, Screen.height / 2 - scheduleWindowHeight / 2 - mapIconSize * 1.5f, Screen.width/1.8f, scheduleMainTitleCityHeight), dataLocationTitles[iSelectedLocation]);
                GUI.skin = scheduleTitle1;
			    GUI.Box(new Rect(Screen.width/5, Screen.height/2-scheduleWindowHeight/2-mapIconSize*1.5f+scheduleMainTitleCityHeight, Screen.width/1.8f, Screen.height/12),dataLocationTitles1[iSelectedLocation]);

                GUI.skin = scheduleSkin;
                // The content is taller than the rows by half a row, because row 0 starts below a
                // half-height header strip at the top of the content.
                scrollPosition = GUI.BeginScrollView(new Rect(0, Screen.height / 2 - scheduleWindowHeight / 2, Screen.width, scheduleWindowHeight), scrollPosition, new Rect(0, 0, Screen.width, scheduleMenuHeight + scheduleButtonHeight / 2), false, false);
                
                GUI.DrawTexture(new Rect(Screen.width / 2 - scheduleButtonWidth / 2, 0, scheduleButtonWidth, scheduleButtonHeight / 2), imgScheduleButtonNormal, ScaleMode.StretchToFill);
			
                // One row per entry. Rows with an empty speaker get the non-clickable skin and a
                // wrapped, top-aligned title; others get a title cut to the limit plus the
                // speaker. The button result is ignored, because taps are detected in Update.
                for (int i = 0; i < dataTime.Length; i++)
                {
                    if (string.IsNullOrEmpty(dataSpeaker[i]))
                        GUI.skin = scheduleButtonNotClickable;
                    else
                        GUI.skin = scheduleSkin;


                    if (GUI.Button(new Rect(Screen.width / 2 - scheduleButtonWidth / 2, i * scheduleButtonHeight + scheduleButtonHeight / 2, scheduleButtonWidth, scheduleButtonHeight), "")) { }
                    GUI.skin = textTimeSkin;

                    GUI.Label(new Rect(Screen.width / 5 - Screen.width / 6, i * scheduleButtonHeight + scheduleButtonHeight / 2, Screen.width / 6, scheduleButtonHeight), dataTime[i]);
                    GUI.skin = textTitleSkin;
                    tText = dataTitleOfPresentation[i].ToUpper();
                    if (string.IsNullOrEmpty(dataSpeaker[i]))
                    {
                        // Alignment is set on the shared textTitleSkin label style, so each row
                        // sets it again before drawing.
                        GUI.skin.label.alignment = TextAnchor.UpperLeft;
                        GUI.Label(new Rect(Screen.width / 5, i * scheduleButtonHeight + scheduleButtonHeight / 2, scheduleButtonWidth - dataTimeWidth*1.1f, scheduleButtonHeight), tText);
                    }
                    else
                    {
                        GUI.skin.label.alignment = TextAnchor.MiddleLeft;
                        // For example a 30-character title keeps its first 25 characters and
                        // becomes 28 with the "...".
                        if (tText.Length > scheduleTitleTextLimit)
                        {
                            tText = tText.Substring(0, scheduleTitleTextLimit);
                            tText = tText + "...";
                        }
                        GUI.Label(new Rect(Screen.width / 5, i * scheduleButtonHeight + scheduleButtonHeight / 2, scheduleButtonWidth - dataTimeWidth, titleOfPresentationHeight), tText);
                        GUI.Label(new Rect(Screen.width / 5, i * scheduleButtonHeight + scheduleButtonHeight / 2 + titleOfPresentationHeight, scheduleButtonWidth - dataTimeWidth, titleOfPresentationHeight), dataSpeaker[i]);
                    }
                }

                GUI.EndScrollView();

				// Drawn after EndScrollView, so the header covers the top edge of the list.
				GUI.DrawTexture(new Rect(Screen.width/2-scheduleHeaderWidth/2, Screen.height/2-scheduleWindowHeight/2-scheduleHeaderHeight/4, scheduleHeaderWidth, scheduleHeaderHeight),imgScheduleHeader, ScaleMode.StretchToFill);

                GUI.skin = backButtonSkin;
                // Returning to the locations screen also stops list touch handling at once.
                if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2 - bottomMenuButtonsWidth, Screen.height - bottomMenuButtonsHeight * 1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
                {
                    menuState = "locations";
                    canUseScheduleMenu = false;
                }

                GUI.skin = mapButtonSkin;
                // The map opens through a startWebView message to components on this GameObject,
                // carrying the selected city's URL; list scrolling is switched off while it shows.
                if (GUI.Button(new Rect(Screen.width - mapIconSize * 1.5f, Screen.height / 2 - scheduleWindowHeight / 2 - mapIconSize * 1.5f, mapIconSize, mapIconSize), ""))
                {
                    menuState = "map";
                    transform.SendMessage("startWebView", dataMapUrl[iSelectedLocation]);
                    canUseScheduleMenu = false;
                }
            }
            else
            {
                GUI.Label(new Rect(Screen.width / 2 - Screen.width / 4 / 2, Screen.height / 2, Screen.width / 4, Screen.height / 4), "LOADING");
            }
		}else if(menuState=="details"){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(0,Screen.height-Screen.height/3*1.9f,Screen.width,Screen.height/3*1.9f),imgBG_red, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(0,Screen.height-bottomMenuButtonsHeight*1.5f-bottomMenuButtonsHeight*2/2+bottomMenuButtonsHeight/2,Screen.width,bottomMenuButtonsHeight*2),imgBottomButtonsShadow, ScaleMode.StretchToFill);

            // The default picture is used when the row has no acceptable picture name; otherwise
            // the space stays empty until LoadImageFromUrl finishes.
            if (showDefaultImage)
            {
                GUI.DrawTexture(new Rect(Screen.width / 4 * 2.4f - Screen.width / 4 * 1.5f / 2- detailsImageWidth, Screen.height / 15, detailsImageWidth, detailsImageHeight), defaultProfileImg, ScaleMode.StretchToFill);
            }
            else if (isSpeakerImageLoaded)
            {
                GUI.DrawTexture(new Rect(Screen.width / 4 * 2.4f - Screen.width / 4 * 1.5f / 2 - detailsImageWidth, Screen.height / 15, detailsImageWidth, detailsImageHeight), detailsImage, ScaleMode.StretchToFill);
            }

            GUI.skin=detailsSpeakerName;
		    // Text starts at W*(0.625-0.1875) = 0.4375W, while the image's right edge is at
		    // W*(0.6-0.1875) = 0.4125W; on a 640-wide screen that is 280 and 264, a 16-pixel gap.
		    GUI.Box(new Rect(Screen.width/4*2.5f-Screen.width/4*1.5f/2, Screen.height/15, Screen.width/4*2.2f, Screen.height/15),dataSpeaker[detailsNum]);
			GUI.skin=detailsSpeakerPosition;
			GUI.Box(new Rect(Screen.width/4*2.5f-Screen.width/4*1.5f/2, Screen.height/15+Screen.height/15, Screen.width/4*2.2f, Screen.height/7.5f),dataPosition[detailsNum]);
			// The company name is cut to 17 characters plus "..." and is shown only on the website
			// button.
			tText=dataCompany[detailsNum];
			if(tText.Length>17){
			tText=tText.Substring(0, 17);
			tText=tText+"...";
			}
			if(!string.IsNullOrEmpty(dataWebsite[detailsNum])){
				GUI.skin=normalButtonSkin;
				if (GUI.Button(new Rect(Screen.width/4*2.5f-Screen.width/4*1.5f/2, Screen.height/15*2+Screen.height/7.5f, Screen.width/4*1.75f,Screen.height/12), "")){
					menuState="homepage";
					transform.SendMessage("startWebView", "http://"+dataWebsite[detailsNum]);
						canUseScheduleMenu=false;
						canScrollDetails=false;
				}
				GUI.Box(new Rect(Screen.width/4*2.5f-Screen.width/4*1.5f/2, Screen.height/15*2+Screen.height/7.5f, Screen.width/4*1.65f,Screen.height/12),tText);
			}

        GUI.skin=scheduleSkin;
        // The visible rectangle must stay equal to IsTouchInsideDetailsSummary's; the content
        // height is the measured title height plus the summary height.
        detailsScroll = GUI.BeginScrollView(new Rect(Screen.width / 2-Screen.width/1.2f/2, Screen.height / 2.5f, Screen.width/1.2f, Screen.height/2.2f), detailsScroll, new Rect(0,0,Screen.width/1.2f, detailsSummaryHeight+detailsTitleHeight), false, false);
		GUI.skin=detailsInfos;
		// The summary box is left out for an empty summary, and its height still counts in the
		// content height.
		GUI.Box(new Rect(0,0,Screen.width/1.2f,detailsTitleHeight),"Topic: \n"+dataTitleOfPresentation[detailsNum]);
	    if (!string.IsNullOrEmpty(dataSummary[detailsNum]))
	        GUI.Box(new Rect(0,detailsTitleHeight,Screen.width/1.2f,detailsSummaryHeight), "Summary: \n"+dataSummary[detailsNum]);
	    GUI.EndScrollView(); 

			
			GUI.skin = backButtonSkin;
            if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2 - bottomMenuButtonsWidth, Screen.height - bottomMenuButtonsHeight * 1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            {
                // Going back through toScheduleMenu re-enables list touches after its short delay.
                StartCoroutine(toScheduleMenu());
                canScrollDetails = false;
            }
			
			
			GUI.skin = downloadButtonSkin;
            if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2, Screen.height - bottomMenuButtonsHeight * 1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), "")){
                menuState = "sendmail";
                canScrollDetails=false;
            }
			// The button appears only when the row has a profile link, and opens it in the system
			// browser.
			if(!string.IsNullOrEmpty(dataLinkedIn[detailsNum])){
				GUI.skin=linkedinButtonSkin;
				if (GUI.Button(new Rect(Screen.width/2-bottomMenuButtonsWidth/2+bottomMenuButtonsWidth, Screen.height-bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            			Application.OpenURL(dataLinkedIn[detailsNum]);
}
		}else if(menuState=="map"){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
			
			GUI.skin=backButtonSkin;
            if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2 - bottomMenuButtonsWidth, Screen.height - bottomMenuButtonsHeight * 1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            {
                // DontRequireReceiver keeps the message from logging an error when no component
                // handles it.
                transform.SendMessage("stopWebView", SendMessageOptions.DontRequireReceiver);
                StartCoroutine(toScheduleMenu());
            }
			
        }else if(menuState=="homepage"){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
			GUI.skin=backButtonSkin;
            if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2 - bottomMenuButtonsWidth, Screen.height - bottomMenuButtonsHeight * 1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            {
                transform.SendMessage("stopWebView", SendMessageOptions.DontRequireReceiver);
                // Leaving the website rebuilds the details screen, which reloads the picture and
                // remeasures the text.
                toDetails(detailsNum);
            }
    }
			else if(menuState=="sendmail"){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width/2-prisaNixWidth/2, Screen.height/2-scheduleButtonHeight*locations.Length/2-prisaNixHeight, prisaNixWidth, prisaNixHeight),imgPrisaNixIcon, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(Screen.width / 1.5f - quariToIconWidth/4, Screen.height - bottomMenuButtonsHeight*1.6f, quariToIconWidth, quariToIconHeight), imgQuariTo, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(Screen.width/2-imgSendmailWidth/2, Screen.height/2-imgSendmailHeight/2, imgSendmailWidth, imgSendmailHeight),imgSendmail, ScaleMode.StretchToFill);

            // Four named fields, each capped at 50 characters; the names let the focus checks
            // below find which field is active.
            GUI.skin = textfieldGuiSkin;
            GUI.SetNextControlName("textName");
                textName=GUI.TextField(new Rect(Screen.width/2-imgSendmailWidth/1.3f/2, Screen.height/2-imgSendmailHeight/2+imgSendmailHeight/7.5f, imgSendmailWidth/1.3f, imgSendmailHeight/10),textName,50);
            GUI.SetNextControlName("textPosition");
                textPosition=GUI.TextField(new Rect(Screen.width/2-imgSendmailWidth/1.3f/2, Screen.height/2-imgSendmailHeight/2+imgSendmailHeight/3.25f, imgSendmailWidth/1.3f, imgSendmailHeight/10),textPosition,50);
            GUI.SetNextControlName("textFirma");
                textFirma=GUI.TextField(new Rect(Screen.width/2-imgSendmailWidth/1.3f/2, Screen.height/2-imgSendmailHeight/2+imgSendmailHeight/2.06f, imgSendmailWidth/1.3f, imgSendmailHeight/10),textFirma,50);
            GUI.SetNextControlName("textEmail");
                textEmail=GUI.TextField(new Rect(Screen.width/2-imgSendmailWidth/1.3f/2, Screen.height/2-imgSendmailHeight/2+imgSendmailHeight/1.52f, imgSendmailWidth/1.3f, imgSendmailHeight/10),textEmail,50);
            GUI.skin = null;
            // activeEdit remembers the last focused field, so the keyboard opens once per focus
            // change and not on every OnGUI call.
            if (GUI.GetNameOfFocusedControl().Equals("textName") && !activeEdit.Equals("textName"))
            {
                ForceShowKeyboard();
                activeEdit="textName";
            }
            if (GUI.GetNameOfFocusedControl().Equals("textPosition") && !activeEdit.Equals("textPosition"))
            {
               ForceShowKeyboard();
                activeEdit="textPosition";
            }
            if (GUI.GetNameOfFocusedControl().Equals("textFirma") && !activeEdit.Equals("textFirma"))
            {
                ForceShowKeyboard();
                activeEdit="textFirma";
            }
            if (GUI.GetNameOfFocusedControl().Equals("textEmail") && !activeEdit.Equals("textEmail"))
            {
                ForceShowKeyboard();
                activeEdit="textEmail";
            }
			
			GUI.skin=sendenButtonSkin;
            // GUI.Button is evaluated first, so the button is drawn either way; the request only
            // starts when the e-mail has more than two characters.
            if (GUI.Button(new Rect(Screen.width/2-bottomMenuButtonsWidth/2, Screen.height/2+imgSendmailHeight/2 - bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), "") && (textEmail.Length>2))
                StartCoroutine(basePhpReqeust(textName, textPosition, textFirma, textEmail));
			GUI.skin = backButtonSkin;
            if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2 - bottomMenuButtonsWidth, Screen.height - bottomMenuButtonsHeight * 1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
                toDetails(detailsNum);
		}else if(menuState=="callback"){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),imgBackground, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width/2-prisaNixWidth/2, Screen.height/2-scheduleButtonHeight*locations.Length/2-prisaNixHeight, prisaNixWidth, prisaNixHeight),imgPrisaNixIcon, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width/2-quariToIconWidth/2, Screen.height/2+scheduleButtonHeight*locations.Length/2, quariToIconWidth, quariToIconHeight),imgQuariTo, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(Screen.width / 2 - imgSendmailWidth / 2, Screen.height / 2 - imgSendmailHeight / 2, imgSendmailWidth, imgSendmailHeight), imgCallback, ScaleMode.StretchToFill);

			GUI.skin=textCallbackSkin;
			
            // Shows the message chosen in basePhpReqeust; OK returns to the same speaker's
            // details.
            GUI.Box(new Rect(Screen.width / 2 - imgSendmailWidth / 2 / 1.1f, Screen.height / 2 - imgSendmailHeight / 2.2f, imgSendmailWidth / 1.1f, imgSendmailHeight / 1.5f), callBackTextMessage);
			GUI.skin=okButtonSkin;
            if (GUI.Button(new Rect(Screen.width / 2 - bottomMenuButtonsWidth / 2, Screen.height / 2 + imgSendmailHeight / 2 - bottomMenuButtonsHeight *1.8f, bottomMenuButtonsWidth, bottomMenuButtonsHeight*1.2f), ""))
                toDetails(detailsNum);
		}else if(menuState=="kuckmal"){
            GUI.skin = textfieldAndButton;
            // The plane text is capped at 25 characters.
            textKuckmal=GUI.TextField(new Rect(Screen.width/2-bottomMenuButtonsWidth/2, Screen.height - bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth*1.5f, bottomMenuButtonsHeight),textKuckmal,25);
            if(GUI.Button(new Rect(Screen.width/2-bottomMenuButtonsWidth/5+bottomMenuButtonsWidth*1.2f, Screen.height - bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth/2, bottomMenuButtonsHeight), ""))
            {
                System.Text.ASCIIEncoding encoding;
                encoding = new System.Text.ASCIIEncoding( );
                var utfBytes = System.Text.Encoding.UTF8.GetBytes(textKuckmal);
                // Converting to ASCII replaces each non-ASCII character with '?', so "Tür" becomes
                // "T?r" and, after ToUpper, "T?R".
                var isoBytes = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.ASCII, utfBytes);
                var msg = encoding.GetString(isoBytes);
                planeTextObject.SendMessage("setNewText", msg.ToUpper());
            }
            GUI.skin=backButtonSkin;
            if(GUI.Button(new Rect(Screen.width/2-bottomMenuButtonsWidth/2-bottomMenuButtonsWidth, Screen.height-bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            {
                menuState="main";
                stopKuckMal();
            }
            GUI.skin = takePhotoButtonSkin;
            // The button sits one button width plus a seventeenth of the screen width from the
            // top-right corner.
            if(GUI.Button(new Rect(Screen.width-bottomMenuButtonsWidth-Screen.width/17, Screen.width/17, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            {
                menuState="takingPicture";
                // The state draws nothing while the capture runs, and the coroutine runs on the
                // SocialMediaController component.
                socialMediaController.StartCoroutine(socialMediaController.takePicture());
            }
        }else if (menuState == "takingPicture")
        {
        }else if (menuState == "processPhoto"){
            // Two square buttons a fifth of the width wide, with a gap of the same size between
            // them; on a 640-wide screen they span 128 to 256 and 384 to 512.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), socialMediaController.rawScreenCapture, ScaleMode.StretchToFill);
            GUI.skin = facebookButtonSkin;
            if(GUI.Button(new Rect(Screen.width/2-Screen.width/5-Screen.width/10, Screen.height - Screen.width/5*2.5f, Screen.width/5, Screen.width/5), ""))
            {
                socialMediaController.shareOnFacebook();
            }
            GUI.skin = sendmailButtonSkin;
            if(GUI.Button(new Rect(Screen.width/2+Screen.width/10, Screen.height - Screen.width/5*2.5f, Screen.width/5, Screen.width/5), ""))
            {
                socialMediaController.sendPhotoWithMail();
            }
            GUI.skin = backButtonSkin;
            if(GUI.Button(new Rect(Screen.width/2-bottomMenuButtonsWidth/2-bottomMenuButtonsWidth, Screen.height-bottomMenuButtonsHeight*1.5f, bottomMenuButtonsWidth, bottomMenuButtonsHeight), ""))
            {
                menuState="kuckmal";
            }
        }
        }
	}
	/// <summary>
	/// Selects a city: resets the list to the top, fills the row arrays from that city's cache,
	/// measures the heading at the width OnGUI uses, then switches to the schedule through
	/// toScheduleMenu.
	/// </summary>
	public virtual void locationsButtonClick(int btnInt){
		Debug.Log("button was clicked: "+locations[btnInt]);
		iSelectedLocation=btnInt;
        scrollPosition.y = 0;
		// Reads the cached JSON for the city.
		serialiseLocation(btnInt);
        scheduleMainTitleCityHeight = scheduleTitle.box.CalcHeight(new GUIContent(dataLocationTitles[iSelectedLocation]), Screen.width / 1.8f);
        StartCoroutine(toScheduleMenu());
	}

    /// <summary>
    /// Maps a touch to a row. Screen y runs upward and GUI y downward, so it flips y, adds the
    /// scroll offset, and subtracts the window top and the half-row strip. With height 960, top
    /// 160, rows 96 and no scroll, touch y 600 gives 360-160-48 = 152, which is row 1.
    /// </summary>
    public virtual int TouchToRowIndex(Vector2 touchPos)
    {
        if (IsTouchInsideList(touchPos))
        {
            int i = -1;
            float y = Screen.height - touchPos.y;
            y = y + scrollPosition.y;
            y = y - scheduleMenuPosition.y;
            y = y - scheduleButtonHeight / 2;
            // Checked before the cast, because the int cast truncates toward zero and would turn
            // -0.5 into row 0.
            if (y < 0)
                return -1;
            // An index past the last row, in the empty space below the list, returns -1.
            i = (int)(y / scheduleButtonHeight);
            if (i >= dataTime.Length)
                i = -1;
            return i;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Window rectangle centred on scheduleMenuPosition.x, a full row wide and scheduleWindowHeight
    /// tall, in GUI coordinates.
    /// </summary>
    public virtual bool IsTouchInsideList(Vector2 touchPos)
    {
        var pos = new Vector2(touchPos.x, Screen.height-touchPos.y);
        return new Rect(scheduleMenuPosition.x-scheduleButtonWidth/2, scheduleMenuPosition.y, scheduleButtonWidth, scheduleWindowHeight).Contains(pos);
    }
	public virtual bool IsTouchInsideDetailsSummary(Vector2 touchPos)
    {
        var pos = new Vector2(touchPos.x, Screen.height-touchPos.y);
        return new Rect(Screen.width/ 2-Screen.width/1.2f/2, Screen.height / 2.5f, Screen.width/1.2f, Screen.height/2.2f).Contains(pos);
    }
	/// <summary>
	/// Rows without a speaker are ignored, so only speaker rows open. A picture name that resolves
	/// inside the data folder is loaded from the cache through LoadImageFromUrl; otherwise the
	/// default image is sized here. It finishes by measuring the title and summary boxes and
	/// resetting the scroll.
	/// </summary>
	public virtual void toDetails(int num){
        if (string.IsNullOrEmpty(dataSpeaker[num]))
            return;
		detailsNum=num;
		menuState="details";
		canUseScheduleMenu=false;
        if (!string.IsNullOrEmpty(dataProfilePicture[num]) && IsInsideDataFolder(dataProfilePicture[num]))
        {
            showDefaultImage = false;
            StartCoroutine(LoadImageFromUrl("file://" + motdataPath + dataProfilePicture[num]));
        }
        else
        {
            // Height H/3.54 with the image's aspect, capped at half the width. With H = 960 and a
            // 200x250 image, the height is 271.2 and the width 216.9, under 320, so the cap
            // doesn't apply.
            detailsImageWidth = float.Parse(Screen.height.ToString())/3.54f/defaultProfileImg.height*defaultProfileImg.width;
            if(detailsImageWidth>=Screen.width/2f)
            {
                detailsImageWidth = Screen.width/2f;
                detailsImageHeight = detailsImageWidth/defaultProfileImg.width*defaultProfileImg.height;
            }else
            {
                detailsImageHeight = Screen.height/3.54f;
            }
            showDefaultImage = true;
        }
		// Measured with the same prefixes and width that OnGUI draws, so the scroll content fits
		// the boxes exactly.
		detailsTitleHeight=detailsInfos.box.CalcHeight(new GUIContent("Topic: \n"+dataTitleOfPresentation[detailsNum]), Screen.width/1.2f);
		detailsSummaryHeight=detailsInfos.box.CalcHeight(new GUIContent("Summary: \n"+dataSummary[detailsNum]), Screen.width/1.2f);
        canScrollDetails=true;
        detailsScroll = Vector2.zero;
	}

	/// <summary>
	/// Reads the schedule straight from a URL, with the same field mapping as serialiseLocation.
	/// isDataLoaded is false during the request, so OnGUI shows the splash. A failed request keeps
	/// the previous arrays.
	/// </summary>
	public virtual System.Collections.IEnumerator loadJsonFromFtp(string jsonPath){
        isDataLoaded = false;
            WWW tWWW = new WWW(jsonPath);
            yield return tWWW;
            if (tWWW.error != null)
            {
                Debug.Log("error: could not load www");
                isDataLoaded = true;
            }
            else
            {
                Debug.Log("www loaded");
                JSONNode N = JSON.Parse(tWWW.data);
                dataTime = new string[N.Count];

                dataSpeaker = new string[N.Count];

                dataCompany = new string[N.Count];

                dataWebsite = new string[N.Count];

                dataPosition = new string[N.Count];

                dataEmail = new string[N.Count];

                dataTitleOfPresentation = new string[N.Count];

                dataSummary = new string[N.Count];

                dataCompanyLogo = new string[N.Count];

                dataProfilePicture = new string[N.Count];

                dataLinkedIn = new string[N.Count];

                unixTime = new string[N.Count];

                for (int i = 0; i < N.Count; i++)
                {
                    dataTime[i] = (N[i]["Time"]).Value;

                    dataSpeaker[i] = (N[i]["Speaker"]).Value;

                    dataCompany[i] = (N[i]["Company"]).Value;

                    dataWebsite[i] = (N[i]["website"]).Value;

                    dataPosition[i] = (N[i]["Position"]).Value;

                    dataEmail[i] = (N[i]["E-mail"]).Value;

                    dataTitleOfPresentation[i] = (N[i]["Title of presentation"]).Value;

                    dataSummary[i] = (N[i]["Summary"]).Value;

                    dataCompanyLogo[i] = (N[i]["Company logo"]).Value;

                    dataProfilePicture[i] = (N[i]["Profile pricture"]).Value;

                    dataLinkedIn[i] = (N[i]["LinkedIn"]).Value;

                    unixTime[i] = (N[i]["datetime"]).Value;
                }
                // Content height is rows times row height; for example 12 rows of 96 give 1152.
                scheduleMenuHeight = dataTime.Length * scheduleButtonHeight;
                scheduleMenuPosition.x = Screen.width / 2;
                isDataLoaded = true;
            }
	}

    /// <summary>
    /// The screen switches at once, but list touches are handled only after 0.1 seconds, so touches
    /// in that first moment are not read as list input.
    /// </summary>
    public virtual System.Collections.IEnumerator toScheduleMenu(){
		menuState="schedule";
        yield return new WaitForSeconds(0.1f);
        canUseScheduleMenu=true;
	}

    /// <summary>
    /// Keeps at most one download running and one request waiting. A call during a download only
    /// replaces the waiting URL. When the download ends, a waiting URL discards this result and
    /// loads the newer one instead. Tapping row 2 and then row 5 quickly shows row 5's picture.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadImageFromUrl(string url)
    {
        imageUrlToLoadNext = url;

        if (!isLoadingImage)
        {
            isSpeakerImageLoaded = false;
            wwwImageLoader = new WWW(imageUrlToLoadNext);
            isLoadingImage = true;
            // Setting "null" here means any later call before completion leaves a different value
            // for the check below.
            imageUrlToLoadNext = "null";

            yield return wwwImageLoader;

            isLoadingImage = false;

            if (imageUrlToLoadNext == "null")
            {
                wwwImageLoader.LoadImageIntoTexture(detailsImage);
                // Same sizing as the default picture: height H/3.54 with the image's aspect, and
                // width capped at half the screen.
                detailsImageWidth = float.Parse(Screen.height.ToString()) / 3.54f / detailsImage.height * detailsImage.width;
                if (detailsImageWidth >= Screen.width / 2f)
                {
                    detailsImageWidth = Screen.width / 2f;
                    detailsImageHeight = detailsImageWidth / detailsImage.width * detailsImage.height;
                }
                else
                {
                    detailsImageHeight = Screen.height / 3.54f;
                }
                MonoBehaviour.print("image loaded");
                isSpeakerImageLoaded = true;
            }
            else
            {
                loadAgain(imageUrlToLoadNext);
            }
        }
    }

    /// <summary>
    /// Starts a fresh coroutine, because the calling one ends right after this call.
    /// </summary>
    public virtual void loadAgain(string url) { StartCoroutine(LoadImageFromUrl(url)); }

    /// <summary>
    /// Sends the form to the server as one GET query: the speaker's e-mail and time slot from the
    /// detailsNum row, plus the four escaped inputs. Every outcome switches to the callback screen,
    /// even if the user has moved on.
    /// </summary>
    public virtual System.Collections.IEnumerator basePhpReqeust(string inputName, string inputPosition, string inputFirma, string inputEmail)
    {
        Debug.Log("start php request");
        string presentormail = WWW.EscapeURL(dataEmail[detailsNum]);
        // unixTime is filled by serialiseLocation and loadJsonFromFtp with the rows' datetime.
        string uTime = WWW.EscapeURL(unixTime[detailsNum]);
        Debug.Log("mail: "+presentormail);
        inputName = WWW.EscapeURL(inputName);
        inputPosition = WWW.EscapeURL(inputPosition);
        inputFirma = WWW.EscapeURL(inputFirma);
        inputEmail = WWW.EscapeURL(inputEmail);
        string sRequest = 
            "http://www.eventdata.example/app/baserequest.php?"+
            "ptime="+uTime+
            "&clientmail="+inputEmail+
            "&presentormail="+presentormail+
            "&name="+inputName+
            "&position="+inputPosition+
            "&firma="+inputFirma;




            WWW download = new WWW(sRequest);
            yield return download;
            if (!string.IsNullOrEmpty(download.error))
            {
                MonoBehaviour.print("Error downloading: " + download.error);
                // On a network error the callback screen shows the failure message.
                menuState="callback";
                callBackTextMessage="Something went wrong, please try again later!";
            }else
            {
                Debug.Log(download.text);
                menuState="callback";
                // The reply text picks the message: "sendingmail" and "storingrequest" each have
                // their own text, and any other reply gets the generic failure text.
                if (download.text== "sendingmail")
                    callBackTextMessage = "Ihre Anfrage wird automatisch nach der Veranstaltung an den Vortragenden weitergeleitet.";
                else if (download.text== "storingrequest")
                    callBackTextMessage = "Die Präsentationsunterlagen stehen erst nach dem Vortrag zur Verfügung.\nIhre Anfrage wird automatisch nach der Veranstaltung an den Vortragenden weitergeleitet.";
                else
                    callBackTextMessage = "Something went wrong, please try again later!";
            }
    }
	
    /// <summary>
    /// Shows the text meshes, waits two seconds, then moves the plane 0.05 units left per frame
    /// until its local x reaches -20, and then shows the plane body. From x = 0 that takes 400
    /// frames, about 6.7 seconds at 60 frames per second.
    /// </summary>
    public virtual System.Collections.IEnumerator startKuckMal()
    {
        MeshRenderer[] tMeashes = planeTextObject.GetComponentsInChildren<MeshRenderer>();
        foreach(MeshRenderer mesh in tMeashes)
        {
            mesh.enabled = true;
        }
        yield return new WaitForSeconds(2);
        while (airPlaneObject.transform.localPosition.x > -20)
        {
            airPlaneObject.transform.localPosition = airPlaneObject.transform.localPosition + (new Vector3(-1, 0, 0) * 0.05f);
            yield return new WaitForEndOfFrame();
        }
        airPlaneBodyObject.SetActive(true);
    }
    /// <summary>
    /// Handle of the running fly-in coroutine, and the local plane position captured in Start.
    /// </summary>
    Coroutine kuckMalRoutine;
    Vector3 airPlaneStartPosition;
    // Ends what startKuckMal began, so that the next visit flies in again.
    public virtual void stopKuckMal()
    {
        if (kuckMalRoutine != null)
            StopCoroutine(kuckMalRoutine);
        foreach (MeshRenderer mesh in planeTextObject.GetComponentsInChildren<MeshRenderer>())
            mesh.enabled = false;
        airPlaneBodyObject.SetActive(false);
        airPlaneObject.transform.localPosition = airPlaneStartPosition;
    }
    /// <summary>
    /// Opens the page through the app's URL scheme first. If the app hasn't paused within a second,
    /// opens the web page instead. openingFacebook keeps a second call from overlapping.
    /// </summary>
    public virtual System.Collections.IEnumerator openFacebookIOS()
    {
        if (!openingFacebook)
        {
            openingFacebook=true;
            Application.OpenURL("fb://profile/000000000000000");
            yield return new WaitForSeconds(1);
            // leftApp is set by OnApplicationPause, which counts here as proof that the app URL
            // opened.
            if (leftApp)
            {
                leftApp = false;
            }
            else
            {
                Application.OpenURL("https://www.facebook.com/example.event");
            }
            openingFacebook = false;
        }
    }

    public virtual void OnApplicationPause()
    {
        leftApp = true;
    }

    /// <summary>
    /// Polls the current download each frame and hands a finished one to dataLoaeded, which starts
    /// the next.
    /// </summary>
    public virtual void loadingUpdate()
    {
        if (isLoadingData)
        {
            if (wwwLoader.isDone)
            {
                dataLoaeded();
            }
        }
    }

   
    
    /// <summary>
    /// Starts the download for the current phase and index: phase 0 fetches the iLoadNumber-th city
    /// JSON, phase 1 the iLoadNumber-th image name; phase 2 starts nothing, which ends the chain.
    /// </summary>
    public virtual void loadAllData()
    {
        if (iAssets == 0)
        {
            Debug.Log(Time.time);
            sLoadingFileName = locations[iLoadNumber].ToLower() + ".json";
            Debug.Log("start load: " + sLoadingFileName);
                    isLoadingData = true;
                    wwwLoader = new WWW("http://www.eventdata.example/app/data/json/" + sLoadingFileName);
        }
        else if (iAssets == 1)
        {
            Debug.Log("start load images");
            sLoadingFileName = ((string)profileImgList[iLoadNumber]);
            Debug.Log("start load: " + sLoadingFileName);
                    isLoadingData = true;
                    wwwLoader = new WWW("http://www.eventdata.example/app/img/" + sLoadingFileName);
        }
    }

    /// <summary>
    /// Handles a finished download. A JSON file adds its picture names to profileImgList and is
    /// written to the cache. An image is written as raw bytes. Moving past the last item of a phase
    /// moves to the next phase at index 0.
    /// </summary>
    public virtual void dataLoaeded()
    {
        isLoadingData = false;
        // The index moves on before the error check. After an error, loadAllData is not called:
        // loading stops, the files cached so far are used as they are, and the stored version
        // stays lower, so the next start downloads again.
        iLoadNumber++;
        if (wwwLoader.error != null)
        {
            Debug.Log("error: could not load www");
            isDataLoaded = true;
        }
        else
        {
            Debug.Log("www loaded");
            if (iAssets == 0)
            {
                makeImageList(wwwLoader.text);

                Debug.Log("write json to disk");
                File.WriteAllText(motdataPath + sLoadingFileName, wwwLoader.text);
                // After the sixth file iLoadNumber is 6, and 5 < 6 switches to the image phase.
                if ((locations.Length - 1) < (iLoadNumber))
                {
                    iAssets = 1;
                    iLoadNumber = 0;
                }
            }
            else if (iAssets == 1)
            {
                File.WriteAllBytes(motdataPath + sLoadingFileName, wwwLoader.bytes);
                if ((profileImgList.length - 1) < iLoadNumber)
                {
                    iAssets = 2;
                    iLoadNumber = 0;
                    Debug.Log("loading assets finished");
                    isDataLoaded = true;
                    // Written only here, after the last image is saved.
                    PlayerPrefs.SetInt("version", databaseVersion);
                }
            }
            loadAllData();
        }
    }

    /// <summary>
    /// Adds each row's picture name when it is not yet listed, is not empty, and resolves inside
    /// the data folder; a name used by two cities is downloaded once. object.Equals compares the
    /// strings by value.
    /// </summary>
    public virtual void makeImageList(string json)
    {
        JSONNode N = JSON.Parse(json);
        bool found = false;
        for (int i = 0; i < N.Count; i++)
        {
            found = false;
            for (int j = 0; j < profileImgList.length; j++)
            {
                if (object.Equals(profileImgList[j], N[i]["Profile pricture"].Value))
                {
                    found = true;
                    break;
                }
            }
            if (found)
                continue;
            if (!string.IsNullOrEmpty(N[i]["Profile pricture"].Value) && IsInsideDataFolder(N[i]["Profile pricture"].Value))
                profileImgList.push((N[i]["Profile pricture"]).Value);
        }
    }

    /// <summary>
    /// GetFullPath resolves ".." segments, so a name like "../x.jpg" ends outside the folder and
    /// fails the prefix check. The length test rejects names that resolve to the folder itself,
    /// such as an empty name. Names GetFullPath can't handle return false through the catch.
    /// </summary>
    private bool IsInsideDataFolder(string fileName)
    {
        try
        {
            string basePath = Path.GetFullPath(motdataPath);
            string fullPath = Path.GetFullPath(motdataPath + fileName);
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }
	
	/// <summary>
	/// Reads the selected city's cached JSON, reallocates every row array to the number of entries,
	/// and copies each field's value. The keys must stay equal to loadJsonFromFtp's. Fields missing
	/// from an entry come out empty, so the empty checks in OnGUI and toDetails hide those parts.
	/// </summary>
	public virtual void serialiseLocation(int num){
        // A city that was never cached, as after a first start without network, has an empty
        // schedule.
        string input = "[]";
        if (File.Exists(motdataPath + locations[num] + ".json"))
        {
            StreamReader reader = new StreamReader(motdataPath + locations[num] + ".json");
            input = reader.ReadToEnd();
            reader.Close();
        }
     // With "[]" the count is 0, so all arrays are empty and the schedule shows only its header
     // strip.
     JSONNode N = JSON.Parse(input);

                dataTime = new string[N.Count];

                dataSpeaker = new string[N.Count];

                dataCompany = new string[N.Count];

                dataWebsite = new string[N.Count];

                dataPosition = new string[N.Count];

                dataEmail = new string[N.Count];

                dataTitleOfPresentation = new string[N.Count];

                dataSummary = new string[N.Count];

                dataCompanyLogo = new string[N.Count];

                dataProfilePicture = new string[N.Count];

                dataLinkedIn = new string[N.Count];

                // unixTime holds each row's datetime, which basePhpReqeust sends for the selected
                // row.
                unixTime = new string[N.Count];

                for (int i = 0; i < N.Count; i++)
                {
                dataTime[i] = (N[i]["Time"]).Value;

                dataSpeaker[i] = (N[i]["Speaker"]).Value;

                dataCompany[i] = (N[i]["Company"]).Value;

                dataWebsite[i] = (N[i]["website"]).Value;

                dataPosition[i] = (N[i]["Position"]).Value;

                dataEmail[i] = (N[i]["E-mail"]).Value;

                dataTitleOfPresentation[i] = (N[i]["Title of presentation"]).Value;

                dataSummary[i] = (N[i]["Summary"]).Value;

                dataCompanyLogo[i] = (N[i]["Company logo"]).Value;

                dataProfilePicture[i] = (N[i]["Profile pricture"]).Value;

                dataLinkedIn[i] = (N[i]["LinkedIn"]).Value;

                unixTime[i] = (N[i]["datetime"]).Value;

            }

            scheduleMenuHeight = dataTime.Length * scheduleButtonHeight;
            scheduleMenuPosition.x = Screen.width / 2;
	}

    /// <summary>
    /// Lets other components switch the screen; the value is not checked, and an unmatched value
    /// makes OnGUI draw nothing.
    /// </summary>
    public virtual void SetMenuState(string sstate)
    {
        menuState = sstate;
    }
    
}
