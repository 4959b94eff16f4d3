/*
 * Formats a rejection reason's id as the two-digit code Map reads, padding a single digit with a
 * leading zero: id 3 gives "03", id 99 stays "99".
 */
namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    public static class LeInspectionReasonOfRejectionExtension
    {
        public static string GetId(this LeInspectionReasonOfRejection leInspection)
        {
            string value = leInspection.Id.ToString();

            if (value.Length == 1)
            {
                return $"0{value}";
            }

            return value;
        }
    }
}
