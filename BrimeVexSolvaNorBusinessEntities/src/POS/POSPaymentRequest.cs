namespace BrimeVex.SolvaNor.BusinessEntities.POS
{
    /// <summary>
    /// The expiry month and year are held as strings, so no range check happens here.
    /// </summary>
    public class CardInfo
    {
        public string CardNumber { get; set; }
        public string CardHolderName { get; set; }
        public string BankCode { get; set; }
        /// <summary>
        /// Kart üzerindeki arkada ki 3 hane
        /// </summary>
        public string CVV2 { get; set; }
        /// <summary>
        /// Kart son kullanma ay
        /// </summary>
        public string ExpireDateMonth { get; set; }
        /// <summary>
        /// Kartı son kullanma yıl
        /// </summary>
        public string ExpireDateYear { get; set; }
        /// <summary>
        /// Token is a separate string; nothing in this class ties it to the card fields.
        /// </summary>
        public string Token { get; set; }
    }

    public class CustomerInfo
    {
        public string IPAddress { get; set; }
        public string EMail { get; set; }
        public string Phone { get; set; }
    }
}
