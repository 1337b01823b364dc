/*
 * Holds one keyword's bid price, name, status texts and plan, group and keyword ids as plain
 * get/set properties, with no checks.
 */
namespace ISogouRankCrawler.entity
{
    public class KwInfo
    {
        /// <summary>
        /// Numbers start at zero and strings at null, so an unfilled instance reads price 0 and ids
        /// 0.
        /// </summary>
        double price = 0;
        string name;
        string status;
        string showonlinestatus;
        string showofflinereason;
        long planid = 0, grpid = 0, kwid = 0;
        public double Price { get => price; set => price = value; }
        public string Name { get => name; set => name = value; }
        public long Planid { get => planid; set => planid = value; }
        public long Grpid { get => grpid; set => grpid = value; }
        public long Kwid { get => kwid; set => kwid = value; }
        public string Status { get => status; set => status = value; }
        public string Showonlinestatus { get => showonlinestatus; set => showonlinestatus = value; }
        public string Showofflinereason { get => showofflinereason; set => showofflinereason = value; }
    }
}
