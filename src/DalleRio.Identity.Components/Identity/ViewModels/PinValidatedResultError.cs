/*
 * One error of a PIN-validated result, held as its message text.
 */
namespace DalleRio.Identity.ViewModels
{
    public class PinValidatedResultError
    {
        public string Message { get; set; }
    }
}
