/*
 * Names the four report kinds available for TCSpec reports.
 */
namespace Lanrinix.InfoPower.TechnologicalConnection.Reports
{
    public enum TCSpecReportType
    {
        Attachment,
        Confirmation,
        Temporary,
        BuildingObject
    }
}
