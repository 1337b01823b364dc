/*
 * A plain data holder for six integer counters, all set through the constructor and left as
 * public, writable fields.
 */
namespace GarraVia.Entity
{
    public class SemDistribution
    {
        public int totalCnt = 0;
        public int firstPageTop1Cnt = 0;
        public int firstPageLeftSemCnt = 0;
        public int firstPageRightSemCnt = 0;
        public int secondPageSemCnt = 0;
        public int thirdPageSemCnt = 0;


        /// <summary>
        /// Each argument is copied into the field with the same name. All six are ints, so passing
        /// them in the wrong order still compiles and fills the wrong counters without any error.
        /// </summary>
        public SemDistribution(int totalCnt,int firstPageTop1Cnt,int firstPageLeftSemCnt, int firstPageRightSemCnt, int secondPageSemCnt, int thirdPageSemCnt)
        {
            this.totalCnt = totalCnt;
            this.firstPageLeftSemCnt = firstPageLeftSemCnt;
            this.firstPageTop1Cnt = firstPageTop1Cnt;
            this.firstPageRightSemCnt = firstPageRightSemCnt;
            this.secondPageSemCnt = secondPageSemCnt;
            this.thirdPageSemCnt = thirdPageSemCnt;
        }
    }
}
