/*
 * The e-mail and password that the e-mail login form collects.
 */
namespace DalleRio.Identity.ViewModels
{
    public class EmailLoginViewModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
