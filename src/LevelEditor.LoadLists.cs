/*
 * Builds the level editor's scrolling load menu and loads whatever entry is picked from it. The
 * listing methods gather candidates from the save folders (chunk files, level files, campaign and
 * chunk pack subfolders) or from the built-in chunk lists. Each one then resets the shared
 * buttonsDataLoad list, sizes the scroll content at 46 units per entry and refreshes
 * scrollerControllerLoad. The Pressed* handlers read the clicked ButtonHelper's
 * scrollingButtonType or chunkData, pass it to the matching loader, and then close the menu. The
 * shared scrollingMenuType decides which folder is read, which extra entries appear, what is
 * highlighted and which scroll position is restored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.IO;
using UnityEngine.EventSystems;
public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// loadingPrefab picks the prefab or the file loader. While initialSelection is still shown,
    /// the chunk loads at once and that panel is hidden. Otherwise the choice goes through a yes/no
    /// prompt, which is given the loader's method name as a string along with the chunk name and
    /// the button.
    /// </summary>
    public void PressedChunkButton(ButtonHelper myButtonHelper)
    {
        if (loadingPrefab == true)
        {
            if (initialSelection.activeSelf == true)
            {
                LoadChunkFromPrefab(myButtonHelper.chunkData.chunkName, myButtonHelper);
                initialSelection.SetActive(false);
            }
            else
            {
                OpenYesNoSelection("LoadChunkFromPrefab", myButtonHelper.chunkData.chunkName, myButtonHelper);
            }
        }
        else
        {
            if (initialSelection.activeSelf == true)
            {
                LoadChunkFromFile(myButtonHelper.chunkData.chunkName, myButtonHelper);
                initialSelection.SetActive(false);
            }
            else
            {
                OpenYesNoSelection("LoadChunkFromFile", myButtonHelper.chunkData.chunkName, myButtonHelper);
            }
        }
    }

    public void LoadChunkFromPrefab(string chunkName, ButtonHelper myButtonHelper)
    {
        // Selections are cleared and chunkShape is copied from the button's chunk before
        // CreateTiles and LoadFromPrefab run. That way both of those calls see the new shape, and
        // its field and label already show it.
        ClearSelections(false);
        chunkShape = myButtonHelper.chunkData.shape;
        chunkSpecialTypeField.text = chunkShape.ToString();
        SetNameText(chunkSpecialTypeField, chunkShape.ToString(), "Interface");
        CreateTiles();
        LoadFromPrefab(chunkName);
        DeactivateLoadMenu();
    }

    public void LoadChunkFromFile(string chunkName, ButtonHelper myButtonHelper)
    {
        // This follows the same steps as the prefab path, but the content comes from the chunk's
        // .dat file through LoadData. LoadData also accepts the name with underscores and spaces
        // swapped.
        ClearSelections(false);
        chunkShape = myButtonHelper.chunkData.shape;
        chunkSpecialTypeField.text = chunkShape.ToString();
        SetNameText(chunkSpecialTypeField, chunkShape.ToString(), "Interface");
        CreateTiles();
        LoadData(chunkName);
        DeactivateLoadMenu();
    }

    public void PressedLoadLevelButton(ButtonHelper myButtonHelper)
    {
        // scrollingButtonType holds the file name without .dat, as OpenLoadLevel listed it, and
        // LoadFileLevel adds the suffix back. The level is then loaded by the levelName read from
        // inside the file, not by the file name.
        CreateTiles();
        LevelData data = LoadFileLevel(myButtonHelper.scrollingButtonType);
        LoadLevelData(data.levelName, false);
        DeactivateLoadMenu();
    }

    public void PressedLoadCampaignButton(ButtonHelper myButtonHelper)
    {
        // The downloads menu type lists the download folder, so the same menu type becomes the
        // downloadMode flag passed to LoadFileCampaign.
        bool downloadMode = false;
        if (scrollingMenuType == "LoadCampaignDownloads")
        {
            downloadMode = true;
        }
        CampaignData data = gc.menuGUI.LoadFileCampaign(myButtonHelper.scrollingButtonType, downloadMode);
        LoadCampaignData(data.campaignName);
        DeactivateLoadMenu();
    }

    public void PressedLoadChunkPackButton(ButtonHelper myButtonHelper)
    {
        // Same rule as for campaigns: the chunk pack downloads menu type sets downloadMode for
        // LoadFileChunkPack.
        bool downloadMode = false;
        if (scrollingMenuType == "LoadChunkPackDownloads")
        {
            downloadMode = true;
        }
        ChunkPackData data = gc.menuGUI.LoadFileChunkPack(myButtonHelper.scrollingButtonType, downloadMode);
        LoadChunkPack(data.chunkPackName, false);
        DeactivateLoadMenu();
    }

    public void CreateLoadList()
    {
        // Every file in the Chunks folder whose name lacks "Backup" is deserialized into
        // ChunkData. A file that fails to open or deserialize is logged and left out, so one bad
        // file does not stop the rest of the list.
        ActivateLoadMenu();
        
        // The save root is the MyDocuments data folder only when usingMyDocuments is set and none
        // of the Mac, Linux or UWP flags are; otherwise it is Application.persistentDataPath.
        // Every method here repeats this choice, and they must agree for a saved file to be found
        // again.
        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        // Creating the folder first means a fresh setup gets an empty list rather than an
        // exception from GetFiles.
        if (Directory.Exists(myPath + "/Chunks/") == false)
        {
            Directory.CreateDirectory(myPath + "/Chunks/");
        }
        DirectoryInfo dir = new DirectoryInfo(myPath + "/Chunks/");
        FileInfo[] info = dir.GetFiles();
        // numButtonsLoad counts every file in the folder, backups and unreadable files included.
        // OpenLoadExtra later sizes the menu by the list of chunks that actually loaded.
        numButtonsLoad = info.Length;

        List<ChunkData> dataList = new List<ChunkData>();
        
        for (int i = 0; i < numButtonsLoad; i++)
        {
            string name = info[i].Name.ToString();
            if (name.Contains("Backup") == false && File.Exists(myPath + "/Chunks/" + name) == true)
            {
                try
                {
                    // SavedDataBinder is set as the formatter's binder, so type resolution during
                    // deserialization goes through it.
                    BinaryFormatter bf = new BinaryFormatter { Binder = new SavedDataBinder() };
                    FileStream file = File.Open(myPath + "/Chunks/" + name, FileMode.Open);
                    ChunkData data = (ChunkData)bf.Deserialize(file);
                    file.Close();
                    dataList.Add(data);
                }
                catch
                {
                    Debug.LogError("Couldn't load chunks data: " + name);
                }
            }
        }

        OpenLoadExtra(dataList);
        // The stored scroll position for this menu type is applied one frame later, after this
        // method has rebuilt and refreshed the list.
        StartCoroutine(SetScrollBarPlacement());
    }

    public void CreateLoadListPrefab()
    {
        ActivateLoadMenu();

        // The list comes from the two built-in chunk lists, not from disk. Entries in the first
        // list described as "Lake" or "Island" are skipped, and the second list is taken whole.
        // OpenLoadExtra sorts the result afterwards.
        List<ChunkData> dataList = new List<ChunkData>();
        foreach (ChunkData data in chunkLoadBasic.chunkListBasic)
        {
            if (data.description != "Lake" && data.description != "Island")
            {
                dataList.Add(data);
            }
        }
        foreach (ChunkData data in chunkLoadBasic.chunkListBasic2)
        {
            dataList.Add(data);
        }

        numButtonsLoad = dataList.Count;
        OpenLoadExtra(dataList);
        StartCoroutine(SetScrollBarPlacement());
    }

    /// <summary>
    /// Maps scrollingMenuType to an index into loadScrollbarPosAll, so each menu type has its own
    /// stored scroll position. For example, "LoadLevels" gives 1 and "LoadItem" gives 51. Any type
    /// without a case returns -1. A new menu type needs a new case and a slot at that index in the
    /// array.
    /// </summary>
    public int GetScrollBarNum()
    {
        int num = -1;
        switch (scrollingMenuType)
        {
            case "LoadCampaigns":
                num = 0;
                break;
            case "LoadLevels":
                num = 1;
                break;
            case "LoadFile":
                num = 2;
                break;
            case "LoadPrefab":
                num = 3;
                break;
            case "LoadObject":
                num = 4;
                break;
            case "LoadAgent":
                num = 5;
                break;
            case "LoadWall":
                num = 6;
                break;
            case "LoadFloor":
                num = 7;
                break;
            case "LoadLight":
                num = 8;
                break;
            case "LoadChunksPrefab":
                num = 9;
                break;
            case "LoadChunksFile":
                num = 10;
                break;
            case "LoadCampaignStack":
                num = 11;
                break;
            case "LoadLevelListCampaign":
                num = 12;
                break;
            case "LoadLevelFeatures":
                num = 13;
                break;
            case "LoadLevelThemes":
                num = 14;
                break;
            case "LoadLevelThemesChunk":
                num = 15;
                break;
            case "LoadDisasters":
                num = 16;
                break;
            case "LoadMusic":
                num = 17;
                break;
            case "LoadDifficulty":
                num = 18;
                break;
            case "LoadRandomizeLevelContent":
                num = 19;
                break;
            case "LoadMutatorsLevel":
                num = 20;
                break;
            case "LoadMutatorsCampaign":
                num = 21;
                break;
            case "LoadCharactersCampaign":
                num = 22;
                break;
            case "LoadCharactersCampaign2":
                num = 23;
                break;
            case "LoadCharactersCampaign3":
                num = 24;
                break;
            case "LoadCharactersCampaign4":
                num = 25;
                break;
            case "LoadCharactersTesting":
                num = 26;
                break;
            case "LoadGoal":
                num = 27;
                break;
            case "LoadDirection":
                num = 28;
                break;
            case "LoadProtectsProperty":
                num = 29;
                break;
            case "LoadChunkDescription":
                num = 30;
                break;
            case "LoadChunkSpecialType":
                num = 31;
                break;
            case "LoadQuests":
                num = 32;
                break;
            case "LoadChunkPacks":
                num = 33;
                break;
            case "LoadChunkPackChunks":
                num = 34;
                break;
            case "LoadRandomizeQuests":
                num = 35;
                break;
            case "LoadCampaignDownloads":
                num = 36;
                break;
            case "LoadChunkPackDownloads":
                num = 37;
                break;
            case "LoadExtraVarsDoor":
                num = 38;
                break;
            case "LoadExtraVarsFlameGrate":
                num = 39;
                break;
            case "LoadExtraVarsLaserEmitter":
                num = 40;
                break;
            case "LoadExtraVarsElevator":
                num = 41;
                break;
            case "LoadAllowTeleport":
                num = 42;
                break;
            case "LoadExtraVarsStringChest":
                num = 43;
                break;
            case "LoadExtraVarsString2Chest":
                num = 44;
                break;
            case "LoadExtraVarsString3Chest":
                num = 45;
                break;
            case "LoadExtraVarsStringAgentItems":
                num = 46;
                break;
            case "LoadExtraVarsStringAgentItems2":
                num = 47;
                break;
            case "LoadExtraVarsStringAgentItems3":
                num = 48;
                break;
            case "LoadChunkPacksToCampaign":
                num = 49;
                break;
            case "LoadUseOnlyChunkPacks":
                num = 50;
                break;
            case "LoadItem":
                num = 51;
                break;
        }
        return num;
    }

    private IEnumerator SetScrollBarPlacement()
    {
        // The one-frame wait runs the rest after the calling method has finished rebuilding the
        // list. An unmapped menu type (-1) falls back to 1.0 instead of indexing the array.
        yield return null;
        int scrollNum = GetScrollBarNum();
        if (scrollNum == -1)
        {
            scrollBarLoad.value = 1.0f;
        }
        else
        {
            scrollBarLoad.value = loadScrollbarPosAll[scrollNum];
        }
    }

    /// <summary>
    /// Opens Levels/&lt;fileName&gt;.dat and deserializes it as LevelData. There is no existence
    /// check or catch here, so a missing or unreadable file throws to PressedLoadLevelButton.
    /// </summary>
    private LevelData LoadFileLevel(string fileName)
    {
        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        if (Directory.Exists(myPath + "/Levels/") == false)
        {
            Directory.CreateDirectory(myPath + "/Levels/");
        }
        BinaryFormatter bf3 = new BinaryFormatter { Binder = new SavedDataBinder() };
        FileStream file3 = File.Open(myPath + "/Levels/" + fileName + ".dat", FileMode.Open);
        LevelData data = (LevelData)bf3.Deserialize(file3);
        file3.Close();
        return data;
    }

    public void OpenLoadChunkPack()
    {
        // Chunk packs are subfolders of ChunkPacks, or of ChunkPackDownloads for the downloads
        // menu type. A subfolder is listed only if its name lacks "Backup" and it holds a .dat
        // file with the folder's own name, for example Forest/Forest.dat. Only the folder name is
        // kept.
        ActivateLoadMenu();
        string folderName = "/ChunkPacks/";
        if (scrollingMenuType == "LoadChunkPackDownloads")
        {
            folderName = "/ChunkPackDownloads/";
        }

        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        if (Directory.Exists(myPath + folderName) == false)
        {
            Directory.CreateDirectory(myPath + folderName);
        }
        DirectoryInfo dir = new DirectoryInfo(myPath + folderName);
        DirectoryInfo[] info = dir.GetDirectories();
        numButtonsLoad = info.Length;

        List<string> dataList = new List<string>();
        for (int i = 0; i < numButtonsLoad; i++)
        {
            string name = info[i].Name.ToString();
            if (name.Contains("Backup") == false && Directory.Exists(myPath + folderName + name)
               && File.Exists(myPath + folderName + name + "/" + name + ".dat"))
            {
                try
                {
                    dataList.Add(name);
                }
                catch
                {
                    Debug.LogError("Couldn't load chunk pack data: " + name);
                }
            }
        }

        StartCoroutine(SetScrollBarPlacement());
        // More than 16 entries turn the scroll bar on; 16 or fewer hide it.
        if (dataList.Count <= 16)
        {
            scrollBarLoad.gameObject.SetActive(false);
        }
        else
        {
            scrollBarLoad.gameObject.SetActive(true);
        }

        // Every old entry is deactivated and has its three highlight flags, sprite and
        // interactable flag reset before the list is emptied and rebuilt.
        foreach (ButtonData buttonData in buttonsDataLoad)
        {
            if (buttonData != null)
            {
                buttonData.isActive = false;
            }
            buttonData.scrollingHighlighted = false;
            buttonData.scrollingHighlighted2 = false;
            buttonData.scrollingHighlighted3 = false;
            buttonData.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            buttonData.interactable = true;
        }
        buttonsDataLoad.Clear();


        // Content height is 46 per entry, so 20 packs give 920.
        float contentHeight = dataList.Count * 46;
        RectTransform content = contentLoad.GetComponent<RectTransform>();
        content.sizeDelta = new Vector2(content.rect.width, contentHeight);
        scrollBarLoad.value = 1.0f;

        StartCoroutine(MakeButtonsVisible2());

        float curHeight = -23;
        // Each pack becomes one active button whose type and label are both the folder name.
        for (int i = 0; i < dataList.Count; i++)
        {
            ButtonData data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            buttonsDataLoad.Add(data);
            curHeight -= 46.0f;

            string type = "";
            type = dataList[i];
            data.scrollingButtonType = type;
            data.buttonText = data.scrollingButtonType;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;

            // When picking packs for a campaign, any pack already in curChunkPackToCampaignList is
            // marked highlighted with the selected sprite. Matching is by exact name, and the
            // search stops at the first hit.
            if (scrollingMenuType == "LoadChunkPacksToCampaign")
            {
                for (int j = 0; j < curChunkPackToCampaignList.Count; j++)
                {
                    if (curChunkPackToCampaignList[j].chunkPackName == data.scrollingButtonType)
                    {
                        data.scrollingHighlighted = true;
                        data.highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
                        break;
                    }
                }
            }
        }

        // scrollingButtonNum is set to each entry's position in the final list, after all entries
        // have been added.
        for (int i = 0; i < buttonsDataLoad.Count; i++)
        {
            buttonsDataLoad[i].scrollingButtonNum = i;
        }
        scrollerControllerLoad.RefreshMenuData(true);
        scrollBarLoad.value = 1.0f;
    }

    /// <summary>
    /// Builds the chunk buttons for both the file and the prefab menus. Fixed entries go straight
    /// into buttonsDataLoad and chunk entries into dataList2. Each list is sorted on its own and
    /// dataList2 is then appended, so the fixed entries stay ahead of every chunk.
    /// </summary>
    public void OpenLoadExtra(List<ChunkData> dataList)
    {
        if (dataList.Count <= 16)
        {
            scrollBarLoad.gameObject.SetActive(false);
        }
        else
        {
            scrollBarLoad.gameObject.SetActive(true);
        }

        foreach (ButtonData buttonData in buttonsDataLoad)
        {
            if (buttonData != null)
            {
                buttonData.isActive = false;
            }
            buttonData.scrollingHighlighted = false;
            buttonData.scrollingHighlighted2 = false;
            buttonData.scrollingHighlighted3 = false;
            buttonData.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            buttonData.interactable = true;
        }
        buttonsDataLoad.Clear();

        float contentHeight = dataList.Count * 46;
        RectTransform content = contentLoad.GetComponent<RectTransform>();
        content.sizeDelta = new Vector2(content.rect.width, contentHeight);
        scrollBarLoad.value = 1.0f;

        StartCoroutine(MakeButtonsVisible2());

        float curHeight = -23;

        List<ButtonData> dataList2 = new List<ButtonData>();



        ButtonData data = null;
        string type = "";

        // Only in level mode with the prefab chunk menu: six fixed choices, "Empty11" through
        // "Randomized22", are added with null chunkData and labels from nameDB.
        if (levelMode == true && scrollingMenuType == "LoadChunksPrefab")
        {
            for (int i = 0; i < 6; i++)
            {
                data = new ButtonData();
                data.isActive = true;
                data.agent = gc.playerAgent;
                data.resizeTextForBestFit = true;
                buttonsDataLoad.Add(data);
                curHeight -= 46.0f;

                switch (i)
                {
                    case 0:
                        type = "Empty11";
                        break;
                    case 1:
                        type = "Empty12";
                        break;
                    case 2:
                        type = "Empty22";
                        break;
                    case 3:
                        type = "Randomized11";
                        break;
                    case 4:
                        type = "Randomized12";
                        break;
                    case 5:
                        type = "Randomized22";
                        break;
                }
                data.scrollingButtonType = type;
                data.buttonText = gc.nameDB.GetName(type, "Object");
                data.scrollingHighlighted = false;
                data.scrollingHighlighted2 = false;
                data.scrollingHighlighted3 = false;
                data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
                data.interactable = true;
                data.chunkData = null;
            }

            // The separator line goes into dataList2 with the chunks, so its final place depends
            // on how ButtonData sorts. Its chunkData stays null.
            data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            dataList2.Add(data);
            curHeight -= 46.0f;

            type = "------------------------";
            data.scrollingButtonType = type;
            data.buttonText = data.scrollingButtonType;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;
            data.chunkData = null;

        }

        for (int i = 0; i < dataList.Count; i++)
        {
            data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            dataList2.Add(data);
            curHeight -= 46.0f;

            // The chunk's name is the button's type. PressedChunkButton reads the attached
            // chunkData for the name and shape.
            type = dataList[i].chunkName;
            data.scrollingButtonType = type;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;
            data.chunkData = dataList[i];

            // Prefab labels take the form <description name>_<size>_<count>. Shape 5 reads 1x2 and
            // shape 6 reads 2x2. Any other positive shape reads 1x1 plus its ChunkType name in
            // parentheses, and zero or below reads a plain 1x1.
            if (scrollingMenuType == "LoadChunksPrefab" || scrollingMenuType == "LoadPrefab")
            {
                data.buttonText = gc.nameDB.GetName(data.chunkData.description, "Object") + "_";
                if (data.chunkData.shape != 5 && data.chunkData.shape != 6)
                {
                    if (data.chunkData.shape > 0)
                    {
                        data.buttonText += "1x1 (" + gc.nameDB.GetName("ChunkType" + data.chunkData.shape.ToString(), "Interface") + ")_";
                    }
                    else
                    {
                        data.buttonText += "1x1_";
                    }
                }
                else if (data.chunkData.shape == 5)
                {
                    data.buttonText += "1x2_";
                }
                else if (data.chunkData.shape == 6)
                {
                    data.buttonText += "2x2_";
                }
                // Counts the entries already in dataList2, this one included, that have the same
                // description and shape. Duplicates are therefore numbered 1, 2, 3 in list order;
                // the second shape-0 chunk with a given description ends in "_1x1_2". The
                // separator is skipped by its type before its null chunkData would be read.
                int alreadyNumUsed = 0;
                for (int j = 0; j < dataList2.Count; j++)
                {
                    if (dataList2[j].scrollingButtonType != "------------------------" && data.chunkData.description == dataList2[j].chunkData.description
                    && (data.chunkData.shape == dataList2[j].chunkData.shape))
                    {
                        alreadyNumUsed++;
                    }
                }
                data.buttonText += alreadyNumUsed.ToString();

                // Shapes 10 and 11 throw away the built label and show the LevelStart or LevelEnd
                // name instead.
                if (data.chunkData.shape == 10)
                {
                    data.buttonText = gc.nameDB.GetName("LevelStart", "Interface");
                }
                else if (data.chunkData.shape == 11)
                {
                    data.buttonText = gc.nameDB.GetName("LevelEnd", "Interface");
                }
            }
            else
            {
                // Other menus label each chunk by looking up its name in nameDB. A result
                // containing "E_" is replaced by the raw chunk name.
                data.buttonText = gc.nameDB.GetName(data.scrollingButtonType, "Object");
                if (data.buttonText.Contains("E_") == true)
                {
                    data.buttonText = data.scrollingButtonType;
                }

            }

            // In chunk pack mode, chunks already in curChunkPackList are highlighted, matched by
            // chunk name.
            if (chunkPacksMode == true)
            {
                foreach (ChunkData curChunkData in curChunkPackList)
                {
                    if (curChunkData.chunkName == data.scrollingButtonType)
                    {
                        data.scrollingHighlighted = true;
                        data.highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
                        break;
                    }
                }
            }
        }


        // Both lists are sorted before joining, so ordering never mixes fixed entries with chunk
        // entries.
        buttonsDataLoad.Sort();
        dataList2.Sort();
        buttonsDataLoad.AddRange(dataList2);

        for (int i = 0; i < buttonsDataLoad.Count; i++)
        {
            buttonsDataLoad[i].scrollingButtonNum = i;
        }
        scrollerControllerLoad.RefreshMenuData(true);
        scrollBarLoad.value = 1.0f;
    }

    public void OpenLoadCampaign()
    {
        // Campaigns are listed the same way as chunk packs: subfolders of Campaigns, or
        // CampaignDownloads for the downloads type, that hold a .dat file with the folder's name
        // and lack "Backup" in their name.
        ActivateLoadMenu();
        string folderName = "/Campaigns/";
        if (scrollingMenuType == "LoadCampaignDownloads")
        {
            folderName = "/CampaignDownloads/";
        }

        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        if (Directory.Exists(myPath + folderName) == false)
        {
            Directory.CreateDirectory(myPath + folderName);
        }
        DirectoryInfo dir = new DirectoryInfo(myPath + folderName);
        DirectoryInfo[] info = dir.GetDirectories();
        numButtonsLoad = info.Length;

        List<string> dataList = new List<string>();
        for (int i = 0; i < numButtonsLoad; i++)
        {
            string name = info[i].Name.ToString();
            if (name.Contains("Backup") == false && Directory.Exists(myPath + folderName + name)
               && File.Exists(myPath + folderName + name + "/" + name + ".dat"))
            {
                try
                {
                    dataList.Add(name);
                }
                catch
                {
                    Debug.LogError("Couldn't load campaign data: " + name);
                }
            }
        }

        StartCoroutine(SetScrollBarPlacement());
        if (dataList.Count <= 16)
        {
            scrollBarLoad.gameObject.SetActive(false);
        }
        else
        {
            scrollBarLoad.gameObject.SetActive(true);
        }

        foreach (ButtonData buttonData in buttonsDataLoad)
        {
            if (buttonData != null)
            {
                buttonData.isActive = false;
            }
            buttonData.scrollingHighlighted = false;
            buttonData.scrollingHighlighted2 = false;
            buttonData.scrollingHighlighted3 = false;
            buttonData.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            buttonData.interactable = true;
        }
        buttonsDataLoad.Clear();


        // Content height is 46 per campaign folder kept.
        float contentHeight = dataList.Count * 46;
        RectTransform content = contentLoad.GetComponent<RectTransform>();
        content.sizeDelta = new Vector2(content.rect.width, contentHeight);
        scrollBarLoad.value = 1.0f;

        StartCoroutine(MakeButtonsVisible2());

        float curHeight = -23;
        // Campaign buttons use the folder name as both type and label, with no highlighting.
        for (int i = 0; i < dataList.Count; i++)
        {
            ButtonData data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            buttonsDataLoad.Add(data);
            curHeight -= 46.0f;

            string type = "";
            type = dataList[i];
            data.scrollingButtonType = type;
            data.buttonText = data.scrollingButtonType;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;
        }

        for (int i = 0; i < buttonsDataLoad.Count; i++)
        {
            buttonsDataLoad[i].scrollingButtonNum = i;
        }
        scrollerControllerLoad.RefreshMenuData(true);
        scrollBarLoad.value = 1.0f;
    }

    public void OpenLoadLevel()
    {
        // Lists the files in Levels whose names lack "Backup", showing each without ".dat".
        // PressedLoadLevelButton and LoadFileLevel rely on that stripped name to rebuild the path.
        ActivateLoadMenu();

        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        if (Directory.Exists(myPath + "/Levels/") == false)
        {
            Directory.CreateDirectory(myPath + "/Levels/");
        }
        DirectoryInfo dir = new DirectoryInfo(myPath + "/Levels/");
        FileInfo[] info = dir.GetFiles();
        numButtonsLoad = info.Length;

        List<string> dataList = new List<string>();
        for (int i = 0; i < numButtonsLoad; i++)
        {
            string name = info[i].Name.ToString();
            if (name.Contains("Backup") == false && File.Exists(myPath + "/Levels/" + name) == true)
            {
                try
                {
                    dataList.Add(name.Replace(".dat", ""));
                }
                catch
                {
                    Debug.LogError("Couldn't load level data: " + name);
                }
            }
        }

        StartCoroutine(SetScrollBarPlacement());
        if (dataList.Count <= 16)
        {
            scrollBarLoad.gameObject.SetActive(false);
        }
        else
        {
            scrollBarLoad.gameObject.SetActive(true);
        }

        foreach (ButtonData buttonData in buttonsDataLoad)
        {
            if (buttonData != null)
            {
                buttonData.isActive = false;
            }
            buttonData.scrollingHighlighted = false;
            buttonData.scrollingHighlighted2 = false;
            buttonData.scrollingHighlighted3 = false;
            buttonData.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            buttonData.interactable = true;
        }
        buttonsDataLoad.Clear();


        float contentHeight = dataList.Count * 46;
        RectTransform content = contentLoad.GetComponent<RectTransform>();
        content.sizeDelta = new Vector2(content.rect.width, contentHeight);
        scrollBarLoad.value = 1.0f;

        StartCoroutine(MakeButtonsVisible2());

        float curHeight = -23;

        // In the campaign level-list menu, a "None" entry comes first with null levelData. That
        // entry, and any level whose name equals curLevelNameList[curStackNum], is highlighted, so
        // curStackNum must be a valid index into that list when this menu opens.
        if (scrollingMenuType == "LoadLevelListCampaign")
        {
            ButtonData data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            buttonsDataLoad.Add(data);
            curHeight -= 46.0f;

            string type = "";
            type = "None";
            data.scrollingButtonType = type;
            data.buttonText = data.scrollingButtonType;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;
            data.levelData = null;

            if (curLevelNameList[curStackNum] == data.buttonText)
            {
                data.scrollingHighlighted = true;
                data.highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
            }
        }

        for (int i = 0; i < dataList.Count; i++)
        {
            ButtonData data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            buttonsDataLoad.Add(data);
            curHeight -= 46.0f;

            string type = "";
            type = dataList[i];
            data.scrollingButtonType = type;
            data.buttonText = data.scrollingButtonType;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;

            // The highlight check runs only in the campaign level-list menu, so the plain level
            // menu never shows a selection.
            if (scrollingMenuType == "LoadLevelListCampaign" && curLevelNameList[curStackNum] == data.buttonText)
            {
                data.scrollingHighlighted = true;
                data.highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
            }
        }

        for (int i = 0; i < buttonsDataLoad.Count; i++)
        {
            buttonsDataLoad[i].scrollingButtonNum = i;
        }
        scrollerControllerLoad.RefreshMenuData(true);
        scrollBarLoad.value = 1.0f;
    }

    public void OpenLoadLevelListCampaign()
    {
        // Uses the same save root and Levels folder as OpenLoadLevel, and records the folder's
        // file count in numButtonsLoad.
        ActivateLoadMenu();

        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        if (Directory.Exists(myPath + "/Levels/") == false)
        {
            Directory.CreateDirectory(myPath + "/Levels/");
        }
        DirectoryInfo dir = new DirectoryInfo(myPath + "/Levels/");
        FileInfo[] info = dir.GetFiles();
        numButtonsLoad = info.Length;

        List<string> dataList = new List<string>();

        StartCoroutine(SetScrollBarPlacement());
        if (dataList.Count <= 16)
        {
            scrollBarLoad.gameObject.SetActive(false);
        }
        else
        {
            scrollBarLoad.gameObject.SetActive(true);
        }

        // As in the other listing methods, old entries are deactivated and reset before
        // buttonsDataLoad is cleared and refilled.
        foreach (ButtonData buttonData in buttonsDataLoad)
        {
            if (buttonData != null)
            {
                buttonData.isActive = false;
            }
            buttonData.scrollingHighlighted = false;
            buttonData.scrollingHighlighted2 = false;
            buttonData.scrollingHighlighted3 = false;
            buttonData.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            buttonData.interactable = true;
        }
        buttonsDataLoad.Clear();


        float contentHeight = dataList.Count * 46;
        RectTransform content = contentLoad.GetComponent<RectTransform>();
        content.sizeDelta = new Vector2(content.rect.width, contentHeight);
        scrollBarLoad.value = 1.0f;

        StartCoroutine(MakeButtonsVisible2());

        float curHeight = -23;
        for (int i = 0; i < dataList.Count; i++)
        {
            ButtonData data = new ButtonData();
            data.isActive = true;
            data.agent = gc.playerAgent;
            data.resizeTextForBestFit = true;
            buttonsDataLoad.Add(data);
            curHeight -= 46.0f;

            string type = "";
            type = dataList[i];
            data.scrollingButtonType = type;
            data.buttonText = data.scrollingButtonType;
            data.scrollingHighlighted = false;
            data.scrollingHighlighted2 = false;
            data.scrollingHighlighted3 = false;
            data.highlightedSprite = gc.mainGUI.characterCreationScript.solidObjectButton;
            data.interactable = true;
        }

        // Entries are renumbered by position before the scroller is refreshed.
        for (int i = 0; i < buttonsDataLoad.Count; i++)
        {
            buttonsDataLoad[i].scrollingButtonNum = i;
        }
        scrollerControllerLoad.RefreshMenuData(true);
        scrollBarLoad.value = 1.0f;
    }

    /// <summary>
    /// Waits a frame, then gives every current entry full opacity and sets the scroll bar to 1.0.
    /// buttonsDataLoad is read after the wait, so this acts on the rebuilt list, not the one
    /// present when the coroutine started.
    /// </summary>
    public IEnumerator MakeButtonsVisible2()
    {
        yield return null;
        foreach (ButtonData buttonData in buttonsDataLoad)
        {
            buttonData.canvasGroupAlpha = 1.0f;
        }
        int first = scrollerControllerLoad.myScroller.StartCellViewIndex;
        scrollBarLoad.value = 1.0f;
    }


    /// <summary>
    /// Looks up Chunks/&lt;name&gt;.dat using the name as given, then with underscores turned into
    /// spaces, then with spaces turned back into underscores. For example, if "Big_Room" is
    /// missing, "Big Room" is tried, and if that is also missing the name goes back to "Big_Room".
    /// </summary>
    public void LoadData(string myFileName)
    {
        string myPath = Application.persistentDataPath;
        if (gc.usingMyDocuments == true && gc.macVersion == false && gc.linuxVersion == false && gc.usingUWP == false)
        {
            myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
        }

        if (File.Exists(myPath + "/Chunks/" + myFileName + ".dat") == false)
        {
            myFileName = myFileName.Replace("_", " ");
            if (File.Exists(myPath + "/Chunks/" + myFileName + ".dat") == false)
            {
                myFileName = myFileName.Replace(" ", "_");
            }
        }


        // If no variant exists, nothing is loaded and the camera is left where it is.
        if (File.Exists(myPath + "/Chunks/" + myFileName + ".dat") == true)
        {
            ChunkData data = null;
            BinaryFormatter bf = new BinaryFormatter { Binder = new SavedDataBinder() };
            FileStream file = File.Open(myPath + "/Chunks/" + myFileName + ".dat", FileMode.Open);
            data = (ChunkData)bf.Deserialize(file);
            file.Close();

            LoadChunkData(data, 0, 0, true, null);

            // The camera is reset only after a chunk has actually been loaded.
            SetInitialCameraPos();
        }
    }
}
