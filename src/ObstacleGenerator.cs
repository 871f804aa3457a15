/*
 * Supplies obstacle segment objects from the Pool. In sequence mode, which is on by default, it
 * steps through the blocks of an ObstacleSequenceItem, one block per call. When a sequence runs
 * out it picks the next one by difficulty and may insert rest sequences. Without a sequence it
 * cycles through the types A, B and C, taking ids from shuffled arrays for each category. Reset
 * reshuffles and rewinds everything. GetFirstObstacles clears the sequence state, so the next call
 * starts a fresh sequence.
 */
using UnityEngine;
using System;
using System.Linq;

public class ObstacleGenerator : IObstacleGenerator
{

    /// <summary>
    /// Each array holds the ids 0..n-1 in shuffled order. Their sizes come from the Pool quantities
    /// at indices 0 to 4, in the order AH, AL, B, CH, CL.
    /// </summary>
    private int[] obstacleIdsAH;
    private int[] obstacleIdsAL;
    private int[] obstacleIdsB;
    private int[] obstacleIdsCH;
    private int[] obstacleIdsCL;

    /// <summary>
    /// The next read position in each id array. GetTypeSubtypeAndId advances them, and
    /// AdvanceIteratorToNextObstacle rewinds them.
    /// </summary>
    private int obstacleIteratorAH;
    private int obstacleIteratorAL;
    private int obstacleIteratorB;
    private int obstacleIteratorCH;
    private int obstacleIteratorCL;

    /// <summary>
    /// This indexes subtypeSegment, where 0 is L and 1 is H. Only the B branch changes it, so each
    /// A or C obstacle uses the value chosen by the last B.
    /// </summary>
    private int currentSubtypeId;
    private int currentTypeId;

    private char[] typeSegments = new char[] { 'A', 'B', 'C' };
    private char[] subtypeSegment = new char[] { 'L', 'H' };

    private bool IsUsingSequence;
    private ObstacleSequenceItem sequenceItem;
    private int sequenceColIndex;
    /// <summary>
    /// Counts the non-rest sequences finished since the last random rest.
    /// </summary>
    private int sequenceCountToRest;

    public ObstacleGenerator()
    {
        // Pool must return at least five quantities.
        int[] quantity = Pool.QuantityObstaclesByType();

        this.obstacleIdsAH = new int[quantity[0]];
        this.obstacleIdsAL = new int[quantity[1]];
        this.obstacleIdsB = new int[quantity[2]];
        this.obstacleIdsCH = new int[quantity[3]];
        this.obstacleIdsCL = new int[quantity[4]];
        this.initializeArraysObstacles();

        IsUsingSequence = true;
    }

    public virtual void Reset()
    {
        this.obstacleIdsAH = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsAH);
        this.obstacleIdsAL = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsAL);
        this.obstacleIdsB = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsB);
        this.obstacleIdsCH = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsCH);
        this.obstacleIdsCL = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsCL);

        obstacleIteratorAH = obstacleIteratorAL = obstacleIteratorB = obstacleIteratorCH = obstacleIteratorCL = 0;

        // Coin rotations restart together with the obstacle order.
        CoinRotation.Reset();
    }

    public virtual Obstacles GetFirstObstacles(GameObject segmentGameObject)
    {
        // A null sequenceItem forces a new sequence on the next GetNextObstacles call.
        sequenceItem = null;
        sequenceColIndex = 0;
        sequenceCountToRest = 0;
        obstacleIteratorAH = 0;
        currentTypeId = 0;
        currentSubtypeId = 0;
        
        GameObject obstaclesGameObject = Pool.PickObject("obst_first", segmentGameObject);
        return obstaclesGameObject.GetComponent<Obstacles>();
    }

    public virtual Obstacles GetNextObstacles(GameObject segmentGameObject)
    {
        if (IsUsingSequence) {
            // Generate sequence
            if (sequenceItem == null || sequenceColIndex > sequenceItem.Blocks.Count() - 1)
            {
                ObstacleSequenceType type = ObstacleSequenceType.Easy;
                // With no current run, the difficulty defaults to Easy.
                if (Game.GetGame().GetRun() != null)
                    type = Game.GetGame().GetRun().SequenceType;

                // The sequence that just ended counts toward the next rest unless it was a rest
                // itself.
                if (sequenceItem != null && sequenceItem.Type != ObstacleSequenceType.Rest)
                {
                    this.sequenceCountToRest++;
                }

                // While fewer than three runs are stored and no super-easy sequence has been
                // given, a rest sequence is forced. The stored count then becomes 1, so this
                // happens once for as long as that preference is kept.
                bool isVeryFirstRuns = UnityEngine.PlayerPrefs.GetInt("numRuns", 0) < 3
                                        && UnityEngine.PlayerPrefs.GetInt("superEasyCount", 0) < 1;
                var restConfig = ObstacleSequenceItem.GetRestConfigByType(type);
                if (isVeryFirstRuns)
                {
                    UnityEngine.PlayerPrefs.SetInt("superEasyCount", UnityEngine.PlayerPrefs.GetInt("superEasyCount", 0) + 1);
                    type = ObstacleSequenceType.Rest;
                }
                else if (this.sequenceCountToRest >= restConfig.MinSequences)
                {
                    // For example, with MinSequences 3 and Chance 0.5, each new pick after three
                    // non-rest sequences has a 50% chance of being a rest, which resets the
                    // counter.
                    bool randomRest = UnityEngine.Random.value < restConfig.Chance;
                    if (randomRest)
                    {
                        type = ObstacleSequenceType.Rest;
                        sequenceCountToRest = 0;
                    }
                }

                sequenceItem = ObstacleSequenceItem.GetRandomByType(type);
                sequenceColIndex = 0;
            }

            // If GetRandomByType gives null, control falls through to random generation.
            if (sequenceItem != null)
            {
                // Blocks are handed out in their listed order, one per call.
                string resource = sequenceItem.Blocks[sequenceColIndex];
                sequenceColIndex++;
                GameObject obstaclesGameObject = Pool.PickObject(resource, segmentGameObject);
                return obstaclesGameObject.GetComponent<Obstacles>();
            }
        }

        // Generate obstacle random
        AdvanceIteratorToNextObstacle();
        string typeSubtypeAndId = GetTypeSubtypeAndId();
        GameObject obstaclesGameObjectRandom = Pool.PickObject("obst_" + typeSubtypeAndId, segmentGameObject);
        return obstaclesGameObjectRandom.GetComponent<Obstacles>();
    }

    /// <summary>
    /// The type index wraps back to A here. At most one exhausted id array is reshuffled and
    /// rewound per call, because of the else-if chain.
    /// </summary>
    private void AdvanceIteratorToNextObstacle()
    {
        if (currentTypeId >= typeSegments.Length)
        {
            currentTypeId = 0;
        }
        if (this.obstacleIteratorAH >= this.obstacleIdsAH.Length)
        {
            this.obstacleIdsAH = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsAH);
            this.obstacleIteratorAH = 0;
        }else if (this.obstacleIteratorAL >= this.obstacleIdsAL.Length)
        {
            this.obstacleIdsAL = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsAL);
            this.obstacleIteratorAL = 0;
        }else if (this.obstacleIteratorB >= this.obstacleIdsB.Length)
        {
            this.obstacleIdsB = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsB);
            this.obstacleIteratorB = 0;
        }else if (this.obstacleIteratorCH >= this.obstacleIdsCH.Length)
        {
            this.obstacleIdsCH = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsCH);
            this.obstacleIteratorCH = 0;
        }else if (this.obstacleIteratorCL >= this.obstacleIdsCL.Length)
        {
            this.obstacleIdsCL = Util.BreakLooseUtil.ShuffleArray(this.obstacleIdsCL);
            this.obstacleIteratorCL = 0;
        }
    }

    /// <summary>
    /// The base version always returns 0; ObstacleGeneratorTest overrides it.
    /// </summary>
    public virtual int GetNextObstacleId()
    {
        return 0;
    }

    private void initializeArraysObstacles()
    {
        for (int i = 0; i < this.obstacleIdsAH.Length; i++)
        {
            this.obstacleIdsAH[i] = i;
        }
        for (int i = 0; i < this.obstacleIdsAL.Length; i++)
        {
            this.obstacleIdsAL[i] = i;
        }
        for (int i = 0; i < this.obstacleIdsB.Length; i++)
        {
            this.obstacleIdsB[i] = i;
        }
        for (int i = 0; i < this.obstacleIdsCH.Length; i++)
        {
            this.obstacleIdsCH[i] = i;
        }
        for (int i = 0; i < this.obstacleIdsCL.Length; i++)
        {
            this.obstacleIdsCL[i] = i;
        }
    }

    /// <summary>
    /// Builds a name such as "A_H_07" from the current type, the subtype and the next shuffled id,
    /// padded to two digits. It then moves on to the next type.
    /// </summary>
    public string GetTypeSubtypeAndId()
    {
        string resourceName = String.Empty;
        switch (typeSegments[currentTypeId])
        {
            case 'A':
                if (this.subtypeSegment[this.currentSubtypeId] == 'H')
                {
                    resourceName = "A_H_" + this.obstacleIdsAH[this.obstacleIteratorAH].ToString("00");
                    obstacleIteratorAH++;
                }
                else
                {
                    resourceName = "A_L_" + this.obstacleIdsAL[this.obstacleIteratorAL].ToString("00");
                    obstacleIteratorAL++;
                }
                break;
            case 'B':
                // Random.Range with ints excludes the maximum, so this is 0 or 1. B itself has no
                // subtype; the choice applies to the following A and C obstacles.
                this.currentSubtypeId = UnityEngine.Random.Range(0, 2);
                resourceName = "B_" + this.obstacleIdsB[this.obstacleIteratorB].ToString("00");
                obstacleIteratorB++;
                break;
            case 'C':
                if (this.subtypeSegment[this.currentSubtypeId] == 'H')
                {
                    resourceName = "C_H_" + this.obstacleIdsCH[this.obstacleIteratorCH].ToString("00");
                    obstacleIteratorCH++;
                }
                else
                {
                    resourceName = "C_L_" + this.obstacleIdsCL[this.obstacleIteratorCL].ToString("00");
                    obstacleIteratorCL++;
                }
                break;
        }
        // This can reach 3; the next AdvanceIteratorToNextObstacle call wraps it back to 0.
        currentTypeId++;
        return resourceName;
    }

    public void ReturnObstacle(Obstacles obstacles)
    {
        // Deactivated before being handed back to the pool.
        obstacles.Deactivate();

        Pool.DropObject(obstacles.gameObject);
    }
}
