using System.Collections.Generic;
using AGBaseEntity.Entity;
using GalbeRo.entitys;

namespace GalbeRo.controls
{
    /// <summary>
    /// 账户树勾选变化：勾选的节点（无勾选时为 null）
    /// </summary>
    public delegate void AfterCheckNodeEventHandler(List<NodeInfo> nodeList);

    /// <summary>
    /// 方案列表焦点行变化：焦点所在的方案（列表为空时为 null）
    /// </summary>
    public delegate void AfterFocusedRowEventHandler(SchemeInfo scheme);

    /// <summary>
    /// 导航栏切换：1 方案列表，0 账户树
    /// </summary>
    public delegate void SogouCustomEvent(int id);
}
