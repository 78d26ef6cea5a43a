/*
 * Loads one stage section at a time from prefabs, keeps per-section progress in PlayerPrefs, and
 * forwards room movement and hint lookups. Load replaces any current section and resets the
 * position and cleared flag. Clear must follow a Load, because it marks the loaded section and
 * unlocks the next one from the loaded numbers. Each status is stored under a key built from the
 * stage and section numbers. Section 1_1 defaults to playable and every other section defaults to
 * locked.
 */
using UnityEngine;

public class StageManager : MonoBehaviour
{
    public enum Status
    {
        Lock,
        Playable,
        Clear,
    }

    public static StageManager Instance;

    private const int sectionCount = 5;

    // Index (stage - 1) * 5 + section - 1.
    [SerializeField]
    private GameObject[] stagePrefabs;

    // One per stage; the icon of section n is items[n - 1].
    [SerializeField]
    private ItemContainer[] icons;

    private StageBase loaded;
    private int loadedStage;
    private int loadedSection;
    private int stagePosition;
    private bool cleared;

    void Awake()
    {
        Instance = this;
    }

    public static StageManager GetInstance()
    {
        return Instance;
    }

    public void Load(int stage, int section)
    {
        ExUtils.DebugCyan("StageManager: Load " + stage + "_" + section);
        if (loaded != null)
        {
            // Disabled at once so its OnDisable (Stage4_3 resets ChabutaiA) runs before the new copy wakes.
            loaded.gameObject.SetActive(false);
            Destroy(loaded.gameObject);
        }

        // Stage 2, section 3 picks prefab (2 - 1) * 5 + 3 - 1 = 7. Only x is reset, so the copy
        // keeps the prefab's own y and z.
        GameObject go = Instantiate(stagePrefabs[(stage - 1) * sectionCount + section - 1], transform);
        Vector3 pos = go.transform.localPosition;
        pos.x = 0f;
        go.transform.localPosition = pos;
        go.SetActive(true);

        loaded = go.GetComponent<StageBase>();
        loadedStage = stage;
        loadedSection = section;
        stagePosition = 0;
        cleared = false;
        // Setup runs last, once the copy is active and the fields point at it.
        loaded.Setup();
    }

    public Status GetStatus(int stage, int section)
    {
        int def = (stage == 1 && section == 1) ? (int)Status.Playable : (int)Status.Lock;
        // The stored int is cast straight back, so saved values follow the enum order: Lock 0,
        // Playable 1, Clear 2.
        return (Status)PlayerPrefs.GetInt(Const.StageStatusTag + stage + "_" + section, def);
    }

    private void SetStatus(int stage, int section, Status status)
    {
        PlayerPrefs.SetInt(Const.StageStatusTag + stage + "_" + section, (int)status);
    }

    public bool IsOpen(int stage)
    {
        // Only section 1 decides whether a stage counts as open, and Clear counts as open too.
        return GetStatus(stage, 1) >= Status.Playable;
    }

    public void Clear()
    {
        ExUtils.DebugCyan("StageManager: Clear " + loadedStage + "_" + loadedSection);
        SetStatus(loadedStage, loadedSection, Status.Clear);

        int stage = loadedStage;
        // Clearing 2_5 moves on to 3_1. Clearing the last section of stage Const.MaxStageNumber
        // unlocks nothing, and a section already cleared is never set back to playable.
        int section = loadedSection + 1;
        if (section > MaxSectionNumber(stage))
        {
            stage++;
            section = 1;
        }
        if (stage <= Const.MaxStageNumber && GetStatus(stage, section) != Status.Clear)
        {
            SetStatus(stage, section, Status.Playable);
        }
        PlayerPrefs.Save();
        // The flag lives only in memory and is reset by the next Load.
        cleared = true;
    }

    public bool IsCleared()
    {
        return cleared;
    }

    public int MaxSectionNumber(int stage)
    {
        return sectionCount;
    }

    public Sprite GetIcon(int stage, int section)
    {
        return icons[stage - 1].items[section - 1];
    }

    public void DebugAllOpen()
    {
        ExUtils.DebugRed("StageManager: DebugAllOpen");
        for (int stage = 1; stage <= Const.MaxStageNumber; stage++)
        {
            for (int section = 1; section <= MaxSectionNumber(stage); section++)
            {
                // Cleared sections stay as they are, since Clear ranks above Playable.
                if (GetStatus(stage, section) < Status.Playable)
                {
                    SetStatus(stage, section, Status.Playable);
                }
            }
        }
        PlayerPrefs.Save();
    }

    // MoveLeft shows the left part of the room (-1), MoveRight the right part (1).
    public void MoveLeft()
    {
        if (loaded != null && loaded.MoveLeft())
        {
            // The count changes only when the stage reports a move, so it holds net steps from 0.
            stagePosition--;
        }
    }

    public void MoveRight()
    {
        if (loaded != null && loaded.MoveRight())
        {
            stagePosition++;
        }
    }

    public int GetStagePosition()
    {
        return stagePosition;
    }

    // index -1 gives all hints of the section, one a line.
    public string GetHint(int stage, int section, int index)
    {
        foreach (Stage data in RemoteDataManager.remoteData.data)
        {
            if (data.stage_id == stage && data.section_id == section)
            {
                // The first matching entry wins, and an unknown section gives an empty string.
                return index < 0 ? string.Join("\n", data.hints) : data.hints[index];
            }
        }
        return "";
    }
}
