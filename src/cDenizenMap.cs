/*
 * Builds per-tile movement grids for ground and flying denizens from the isometric map, then
 * spawns a level-dependent number of idle denizen sprites onto random free tiles. CreateDenizens
 * must run first: it caches the iso view and map, fills both grids and starts a coroutine that
 * spawns one denizen every quarter second. DestroyDenizens and HideDenizens stop that coroutine
 * and tear down whatever has spawned so far. Each spawned sprite carries a Denizen component
 * holding an mDenizen model, and DenizenAnimation holds the per-type sprite collection and clip
 * names with their flip flags.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class cDenizenMap : Singleton<cDenizenMap>
{
    private bool _isDenizensSpawned;
    private Coroutine _spawnStayingDenizensCoroutine;
    /// <summary>
    /// Indexed [row, column], that is [y, x], so rows is dimension 0 and the accessors below swap
    /// their x, y arguments.
    /// </summary>
    private int[,] _groundMap;//1 walkable, int.MaxValue props
    /// <summary>
    /// Built with every tile set to 1, since props do not block flight.
    /// </summary>
    private int[,] _flightMap;//1 walkable

    private IsoMap _isoMap;
    private IsoView _isoView;
    private List<Denizen> _stayingDenizens;
    private List<Denizen> _passingDenizens;

    public int[,] groundMap
    {
        get { return _groundMap; }
    }

    public int[,] flightMap
    {
        get { return _flightMap; }
    }

    public int rows
    {
        get { return _groundMap.GetLength(0); }
    }

    public int columns
    {
        get { return _groundMap.GetLength(1); }
    }

    public int GetGroundMapTile(int x, int y)
    {
        return _groundMap[y, x];
    }

    public void SetGroundMapTile(int x, int y, int value)
    {
        _groundMap[y, x] = value;
    }

    public int GetFlightMapTile(int x, int y)
    {
        return _flightMap[y, x];
    }

    public void SetFlightMapTile(int x, int y, int value)
    {
        _flightMap[y, x] = value;
    }

    /// <summary>
    /// Guarded by the spawned flag, so repeated calls do nothing until the denizens are destroyed
    /// or hidden.
    /// </summary>
    public void CreateDenizens()
    {
        if (_isDenizensSpawned) return;
        _isoView = cIso.Instance.isoLib.theIsoView;
        _isoMap = _isoView.theIsoMap;
        _stayingDenizens = new List<Denizen>();

        CreateDenizenMapFromIsomap(_isoMap);
        // The coroutine handle is kept so Destroy and Hide can stop a spawn sequence that is still
        // running.
        _spawnStayingDenizensCoroutine = StartCoroutine(SpawnStayingDenizens());
        _isDenizensSpawned = true;
    }

    public void DestroyDenizens()
    {
        if (!_isDenizensSpawned) return;
        StopCoroutine(_spawnStayingDenizensCoroutine);

        for (int i = 0; i < _stayingDenizens.Count; i++)
        {
            // Skips entries whose objects were already destroyed elsewhere, which Unity reports as
            // null.
            if (_stayingDenizens[i] == null) continue;
            Destroy(_stayingDenizens[i].gameObject);
        }

        // Dropping the list and clearing the flag lets the next CreateDenizens rebuild the grids
        // and spawn a new set.
        _stayingDenizens = null;
        _isDenizensSpawned = false;
    }

    public void HideDenizens()
    {
        if (!_isDenizensSpawned) return;
        StopCoroutine(_spawnStayingDenizensCoroutine);

        for (int i = 0; i < _stayingDenizens.Count; i++)
        {
            if (_stayingDenizens[i] == null) continue;
            _stayingDenizens[i].gameObject.SetActive(false);
        }

        // The deactivated objects are no longer referenced here, so a later CreateDenizens spawns
        // fresh denizens rather than reactivating these.
        _stayingDenizens = null;
        _isDenizensSpawned = false;
    }

    public List<Coordinates> GetWalkableGroundTiles()
    {
        // Capacity is the total tile count, the most tiles that could qualify; props hold
        // int.MaxValue and are skipped.
        List<Coordinates> coors = new List<Coordinates>(_groundMap.Length);

        for (int y = 0; y < rows; y++)
        {
            for (int x = 0; x < columns; x++)
            {
                if (GetGroundMapTile(x, y) == 1)
                    coors.Add(new Coordinates(x, y));
            }
        }

        return coors;
    }

    public List<Coordinates> GetWalkableFlightTiles()
    {
        List<Coordinates> coors = new List<Coordinates>(_flightMap.Length);

        for (int y = 0; y < rows; y++)
        {
            for (int x = 0; x < columns; x++)
            {
                if (GetFlightMapTile(x, y) == 1)
                    coors.Add(new Coordinates(x, y));
            }
        }

        return coors;
    }

    private void CreateDenizenMapFromIsomap(IsoMap isoMap)
    {
        // Grids take the iso map's size, so rows and columns match it from here on.
        _groundMap = new int[isoMap.rows, isoMap.columns];
        _flightMap = new int[isoMap.rows, isoMap.columns];

        for (int y = 0; y < rows; y++)
        {
            for (int x = 0; x < columns; x++)
            {
                var isoMapTile = isoMap.getTileAt(x, y);
                _groundMap[y, x] = isoMapTile.isPropTaken() ? int.MaxValue : 1;
                _flightMap[y, x] = 1;
            }
        }
    }

    private IEnumerator SpawnStayingDenizens()
    {
        // The walkable tiles are read once, before the first delay, and serve as a shrinking pool
        // of free tiles for both passes below.
        List<Coordinates> coors = GetWalkableGroundTiles();
        yield return new WaitForSeconds(0.25f);
        int groundDenizenCount = 0;
        int flyingDenizenCount = 0;
        int currentPlayerLevel = cData.Instance.PlayerData.Level;

        // Each row reads as [min level, max level, ground count, flying count]; the last row whose
        // inclusive range holds the player's level wins, and a level no row covers leaves both
        // counts at zero.
        int[,] levelDenizenCount = kDenizen.LEVEL_DENIZEN_COUNT;
        for (int i = 0; i < levelDenizenCount.GetLength(0); i++)
        {
            if (currentPlayerLevel >= levelDenizenCount[i, 0] && currentPlayerLevel <= levelDenizenCount[i, 1])
            {
                groundDenizenCount = levelDenizenCount[i, 2];
                flyingDenizenCount = levelDenizenCount[i, 3];
            }
        }

        {
            // Capped by the free tiles left, so a short pool just spawns fewer denizens.
            int count = Mathf.Min(groundDenizenCount, coors.Count);
            while (count > 0)
            {
                int index = Random.Range(0, coors.Count);
                Denizen denizen = SpawnRandomStayingDenizen(coors[index].x, coors[index].y, false);
                denizen.SelectState();
                _stayingDenizens.Add(denizen);
                // Removing the used tile keeps two denizens from sharing a spot.
                coors.RemoveAt(index);

                yield return new WaitForSeconds(0.25f);

                count--;
            }
        }

        {
            // Flying denizens draw from the same ground-tile pool, so they only get what the
            // ground pass left: with 6 free tiles, 5 ground and 3 flying, all 5 ground spawn and
            // only min(3, 1) = 1 flyer does.
            int count = Mathf.Min(flyingDenizenCount, coors.Count);
            while (count > 0)
            {
                int index = Random.Range(0, coors.Count);
                Denizen denizen = SpawnRandomStayingDenizen(coors[index].x, coors[index].y, true);
                denizen.SelectState();
                _stayingDenizens.Add(denizen);
                coors.RemoveAt(index);

                yield return new WaitForSeconds(0.25f);

                count--;
            }
        }
    }

    private Denizen SpawnRandomStayingDenizen(int x, int y, bool isFlyingDenizen)
    {
        Dominion currentDominion = (Dominion)cData.Instance.GameData.CurrentRegion;
        // Only the keys of the current dominion's dictionary are read; the float values play no
        // part in this choice.
        Dictionary<DenizenType, float> dicDenizen = kDenizen.DOMINIONS[currentDominion];

        var regularDenizens = new List<DenizenType>(dicDenizen.Count);
        var flyingDenizens = new List<DenizenType>(dicDenizen.Count);
        foreach (var denizenType in dicDenizen.Keys)
        {
            if (kDenizen.DENIZEN_HAS_FLIGHT[denizenType])
                flyingDenizens.Add(denizenType);
            else
                regularDenizens.Add(denizenType);
        }
        
        // The pick is uniform within the requested group, which needs at least one type of that
        // kind in the dominion.
        var index = isFlyingDenizen ? Random.Range(0, flyingDenizens.Count) : Random.Range(0, regularDenizens.Count);
        var currentDenizenType = isFlyingDenizen ? flyingDenizens[index] : regularDenizens[index];
        return SpawnStayingDenizen(currentDenizenType, x, y);
    }

    private Denizen SpawnStayingDenizen(DenizenType denizenType, int x, int y)
    {
        var animationData = kDenizen.DENIZEN_ANIMATIONS[denizenType];
        var sprite = CCSprite.spriteWithCollectionData(animationData.collection, "Placeholder");
        var animator = sprite.gameObject.AddComponent<tk2dSpriteAnimator>();
        animator.Library = kDenizen.DENIZEN_ANIMATION_LIBRARIES[denizenType];

        // Starts invisible and fades to full opacity over a quarter second.
        sprite.opacity = 0;
        DOTween.To(() => sprite.opacity, val => sprite.opacity = val, 255, 0.25f).Play();

        // Each denizen gets one of its type's listed scales at random.
        int scaleIndex = UnityEngine.Random.Range(0, kDenizen.DENIZEN_SCALES[denizenType].Length);
        var scale = kDenizen.DENIZEN_SCALES[denizenType][scaleIndex];
        var heightOffset = kDenizen.DENIZEN_HEIGHT_OFFSETS[denizenType];
        var hasFlight = kDenizen.DENIZEN_HAS_FLIGHT[denizenType];
        var hasShadow = kDenizen.DENIZEN_HAS_SHADOW[denizenType];
        var tileMovementTime = kDenizen.DENIZEN_TILE_MOVEMENT_TIMES[denizenType];

        var tile = _isoMap.getTileAt(x, y);
        sprite.position = tile.position;
        // The height offset lifts the sprite above its tile's centre.
        sprite.setY(tile.position.y + heightOffset);
        sprite.setScale(scale);
        // The z-order comes from the tile position so the denizen sorts correctly against props in
        // the same layer.
        _isoView.isoPropsLayer.addChild(sprite, _isoMap.getZOrderForLoc(tile.position.x, tile.position.y));
        var denizen = sprite.gameObject.AddComponent<Denizen>();
        denizen.denizenModel = new mDenizen(denizenType, sprite, new Coordinates(x, y))
        {
            heightOffset = heightOffset,
            hasShadow = hasShadow,
            hasFlight = hasFlight,
            tileMovementTime = tileMovementTime
        };

        if (hasShadow)
        {
            var shadow = CCSprite.spriteWithCollectionData(animationData.collection, "Placeholder");
            var shadowAnimator = shadow.gameObject.AddComponent<tk2dSpriteAnimator>();
            shadowAnimator.Library = animator.Library;
            // The shadow is a child of the scaled sprite, so dividing by scale undoes both the
            // lift and the scaling: with heightOffset 20 and scale 2 the local -10 lands 20 world
            // units down, back at tile level.
            shadow.setY(-heightOffset / scale);
            // Ground shadows are squashed to half height and turned 90 degrees; flyers get a
            // slightly enlarged copy.
            if (!hasFlight)
            {
                shadow.setScaleY(0.5f);
                shadow.setRotation(90f);
            }
            else
            {
                shadow.setScale(1.05f);
            }

            shadow.color = new Color(0f, 0f, 0f, 0.15f);
            sprite.addChild(shadow, 0f, 0);

            shadow.opacity = 0;
            // 38 of 255 is about 0.15, so the fade ends at the same alpha set on the colour above.
            DOTween.To(() => shadow.opacity, val => shadow.opacity = val, 38, 0.25f).Play();
        }

        return denizen;
    }
}

/// <summary>
/// Per-denizen state shared with the Denizen component; it starts Idle on its spawn tile, while
/// goalTile and path stay unset until movement fills them.
/// </summary>
public class mDenizen
{
    public DenizenType denizenType;
    public CCSprite sprite;
    public bool hasShadow;
    public bool hasFlight;
    public float heightOffset;
    public Coordinates currentTile;
    public Coordinates goalTile;
    public DenizenState state;
    public List<Coordinates> path;
    public float tileMovementTime;

    public mDenizen(DenizenType denizenType, CCSprite sprite, Coordinates currentTile)
    {
        this.denizenType = denizenType;
        this.currentTile = currentTile;
        this.sprite = sprite;
        state = DenizenState.Idle;
    }
}

/// <summary>
/// Plain data per denizen type: the sprite collection, the animation library name, an idle clip and
/// a clip for each of four diagonal move directions, each with a flag for whether to mirror it
/// horizontally.
/// </summary>
public class DenizenAnimation
{
    public string collection;
    public string animationLibrary;
    public string animationClipIdle;
    public string animationClipMoveUpLeft;
    public bool moveUpLeftFlipX;
    public string animationClipMoveDownLeft;
    public bool moveDownLeftFlipX;
    public string animationClipMoveDownRight;
    public bool moveDownRightFlipX;
    public string animationClipMoveUpRight;
    public bool moveUpRightFlipX;

    public DenizenAnimation(string collection, string animationLibrary, string animationClipIdle,
        string animationClipMoveUpLeft, bool moveUpLeftFlipX, string animationClipMoveDownLeft, bool moveDownLeftFlipX,
        string animationClipMoveDownRight, bool moveDownRightFlipX, string animationClipMoveUpRight,
        bool moveUpRightFlipX)
    {
        this.collection = collection;
        this.animationLibrary = animationLibrary;
        this.animationClipIdle = animationClipIdle;
        this.animationClipMoveUpLeft = animationClipMoveUpLeft;
        this.moveUpLeftFlipX = moveUpLeftFlipX;
        this.animationClipMoveDownLeft = animationClipMoveDownLeft;
        this.moveDownLeftFlipX = moveDownLeftFlipX;
        this.animationClipMoveDownRight = animationClipMoveDownRight;
        this.moveDownRightFlipX = moveDownRightFlipX;
        this.animationClipMoveUpRight = animationClipMoveUpRight;
        this.moveUpRightFlipX = moveUpRightFlipX;
    }
}
