namespace StudentEngage.Models.Dtos.Institutions
{
    /// <summary>
    /// An institution (college) the app can sign in to. AuthenticationProviderCode says how its
    /// users sign in (for example "EDGE" for the OpenID sign-in); Subdomain is its own address
    /// part.
    /// </summary>
    public class InstitutionDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string AuthenticationProviderCode { get; set; }
        public string Subdomain { get; set; }
    }
}
