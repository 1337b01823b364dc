/*
 * Holds the last known price of one keyword, identified by an account id and three numeric ids,
 * through expression-bodied properties over fields declared at the end of the class. Each value
 * starts at 0, and no flag records whether it was assigned.
 */
namespace AGBaseEntity.agbiddingrankdata {
    public class LastKeywordPrice {
        public int Accid {
            get => this.accid;
            set => this.accid = value;
        }

        public long Src1 {
            get => this.src1;
            set => this.src1 = value;
        }

        public long Src2 {
            get => this.src2;
            set => this.src2 = value;
        }

        public long Src3 {
            get => this.src3;
            set => this.src3 = value;
        }

        public double LastPrice {
            get => this.lastPrice;
            set => this.lastPrice = value;
        }

        private int accid;
        private long src1;
        private long src2;
        private long src3;
        private double lastPrice;
    }
}
