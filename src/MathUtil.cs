/*
 * Random helpers that use UnityEngine.Random.
 */
using UnityEngine;

public class MathUtil
{
    public static bool isProbabilityTrue(float p)
    {
        //启用随机数 ,判断是否要启用这个补偿方案
        int all = 100;
        float threshold = p * all;
        int rand_int = UnityEngine.Random.Range(0, all);
        // With p 0.3 the threshold is 30, so 30 of the 100 values 0..99 pass.
        return rand_int < threshold;
    }
    public static float RandomNum(float min, float max)
    {
        //产生真正意义上的随机数
        return UnityEngine.Random.Range(min, max);
    }
}
