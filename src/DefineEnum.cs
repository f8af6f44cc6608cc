/*
 * The Bride member names equal the 新娘 ID attributes written by StartXMLLoad; None comes first.
 */
using UnityEngine;

public enum Bride
{
    None,
    Bride10,
    Bride20,
    Bride30,
    Bride40,
}

public enum CoroutineManagerType
{
    REPORTVIEWGOLD,
    BATTLE,
    REWARD,
    LOTTERYCONFIRM,
}
