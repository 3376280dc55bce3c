/*
 * Enumerations shared across the plug-in. Debug destinations and levels are bit flags tested with
 * &: DstAcad is 1 and DstFile is 2, so DstAll is 3, and LvAll (0x07) sets the info, warning and
 * error bits. VallelixRegKey lists the registry hives that getBaseKey maps.
 */
using System;

namespace ElroNex
{
    /// <summary>
    /// メッセージタイプ一覧
    /// </summary>
    enum VallelixMsgType : Int32
    {
	    MsgTypeNone = 0,
	    MsgTypeInfo,
	    MsgTypeWarning,
	    MsgTypeError
    };

    /// <summary>
    /// デバッグ出力先
    /// </summary>
    enum VallelixDebugDst : Int32
    {
	    DstOff = 0,
	    DstAcad,
	    DstFile,
	    DstAll = DstAcad | DstFile
    }

    /// <summary>
    /// デバッグ出力レベル
    /// </summary>
    enum VallelixDebugLv : Int32
    {
	    LvInfo    = 0x01,
	    LvWarning = 0x02,
	    LvError   = 0x04,
	    LvAll     = 0x07
    }

    /// <summary>
    /// レジストリキー一覧。
    /// </summary>
    enum VallelixRegKey
    {
        Rkey_ClassesRoot,
        Rkey_CurrentConfig,
        Rkey_CurrentUser,
        Rkey_LocalMachine,
        Rkey_PerformanceData,
        Rkey_Users
    }
}
