/*
 * Pairs two strings, Dia and SubDia, behind plain accessors; both are null until set and neither
 * is checked.
 */
namespace Report.Entities
{
    public class Report12Diagnoz
    {
        private string dia;

        public string Dia
        {
            get { return dia; }
            set { dia = value; }
        }
        private string subDia;

        public string SubDia
        {
            get { return subDia; }
            set { subDia = value; }
        }
        
    }
}
