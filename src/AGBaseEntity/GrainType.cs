namespace AGBaseEntity
{
    /// <summary>
    /// 层级：the level whose rows a batch text or URL dialog (JaldaTix.Tools FrmURLSet, FrmInsert,
    /// FrmReplace) edits; it picks the scope check boxes of the current engine's EditorSettings.
    /// </summary>
    public enum GrainType
    {
        Keyword,
        Creative,
        Sublink
    }
}
