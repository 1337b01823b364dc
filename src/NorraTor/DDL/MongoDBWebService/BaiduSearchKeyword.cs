/*
 * Serializable, field-only record of one keyword result and its counters. It is unpacked from a
 * compressed service reply and then copied field by field into the entity type.
 */
namespace NorraTor.DDL.MongoDBWebService
{
    using System;

    /// <summary>
    /// 搜索词推荐结果（分词服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class BaiduSearchKeyword
    {
        public string query;
        public string rawQuery;
        public string words;
        public string dateline;
        public int pv;
        public int epv;
        public int hour;
        public int imp;
        public int click;
        public double charge;
    }
}
