/*
 * Holds a business's identity, contact details and postal address; CompleteAddress joins the
 * address parts into one comma-separated line.
 */
namespace POSCrossApp.Models
{
    public class BusinessForm
    {
        public long BusinessId { get; set; }
        public string BusinessName { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }
        
        public string ContactEmail { get; set; }

        public string Country { get; set; }
        public string BusinessDisplayName { get; set; }

        /// <summary>
        /// Order is street, zip, city, state, country, so parts A, Z, C, S, N give "A, Z, C, S, N";
        /// a null part becomes empty and leaves two commas side by side.
        /// </summary>
        public string CompleteAddress =>
            Address + ", " + Zip + ", " + City + ", " + State + ", " + Country;
    }
}
