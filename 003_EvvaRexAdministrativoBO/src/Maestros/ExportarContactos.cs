/*
 * Reads every row of Merlin_Contratos into Contacto3CX objects over a Dapper connection built from
 * the Entity Framework credentials. It cleans names, phones and e-mail in memory, turns the list
 * into CSV text, and returns the result of FileHelper.WriteInterface. Dapper maps columns by name,
 * so the SQL aliases must match the Contacto3CX property names, and the field list names the same
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace EvvaRex.Administrativo.BO.Maestros
{
    public class ExportarContactos
    {
        public ExportarContactos(Modelos.Transaccional.EvvaRexEntities context)
        {
            Context = context;
        }

        private Modelos.Transaccional.EvvaRexEntities Context { get; set; }

        public async Task<bool> Contactos3CX()
        {
            using (var dpCx = Modelos.Transaccional.Credentials.DapperCxFromEfFactory(Modelos.Transaccional.Credentials.Db))
            {
                // There is no WHERE clause, so all contract rows are exported, and the columns
                // selected as '' always come out empty.
                string cmd = @"SELECT StrNombreUsuario AS FirstName, '' AS LastName, StrNombreComercial AS Company,
    StrTeleFonoMoviltercero AS Mobile, '' AS Mobile2, '' AS Home, '' AS Home2,
    StrTelefono AS Business, '' AS Business2, StrEmail AS Email, '' AS Other,
    '' AS BusinessFax, '' AS HomeFax, '' AS Pager
    FROM Merlin_Contratos ";

                List<BussinessObjects.FilesBO.Drivers.Contable.Field> fields = new List<BussinessObjects.FilesBO.Drivers.Contable.Field>
                {
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("FirstName"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("LastName"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Company"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Mobile"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Mobile2"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Home"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Home2"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Business"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Business2"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Email"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Other"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("BusinessFax"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("HomeFax"),
                    new BussinessObjects.FilesBO.Drivers.Contable.Field("Pager")
                };

                // ValidarContactos edits these objects in place, so it has to run before
                // EntityToCSV reads them.
                var contactos = (await dpCx.QueryAsync<Contacto3CX>(cmd)).ToList();
                ValidarContactos(contactos);

                var ConfMov = new BussinessObjects.FilesBO.Drivers.Contable.FieldsToExportConfiguration
                {
                    QuoteAllTextFields = false,
                    QuoteHeaders = false,
                    FieldsList = fields
                };
                var engine = new BussinessObjects.FilesBO.Drivers.Contable.FileGenerator(ConfMov);
                var contactosS = await engine.EntityToCSV(contactos.AsQueryable());

                return BussinessObjects.FilesBO.FileHelper.WriteInterface(contactosS, "3cx", 99999, "Mov", true);
            }
        }

        private void ValidarContactos(List<Contacto3CX> contactos)
        {
            foreach (var c in contactos)
            {
                // Commas become spaces before trimming, so 'Perez, Ana' turns into 'Perez  Ana'.
                c.FirstName = CheckNull(c.FirstName?.Replace(",", " "));
                c.Company = CheckNull(c.Company?.Replace(",", " "));

                // Mobile gets no outer CheckNull, so input holding only separators, such as ';',
                // leaves it null, while Business and Email fall back to ''.
                c.Mobile = GetFirstNumber(CheckNull(c.Mobile));
                c.Business = CheckNull(GetFirstNumber(CheckNull(c.Business)));
                c.Email = CheckNull(GetFirstNumber(CheckNull(c.Email)));
            }
        }

        private string CheckNull(string value)
        {
            // Null becomes '' so chained string calls don't fail, and any other value is trimmed
            // at both ends.
            if (value == null) value = string.Empty;
            else value = value.Trim();

            return value;
        }

        private string GetFirstNumber(string number)
        {
            // Semicolons become commas and every space is removed before splitting, so '300 123
            // 4567; 601 555' becomes '3001234567,601555' and yields '3001234567'.
            if (string.IsNullOrEmpty(number)) return string.Empty;
            number = number.Trim().Replace(";", ",");
            number = number.Trim().Replace(" ", "");

            var numbers = number.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // If the split leaves no entries, as with ',;', FirstOrDefault returns null.
            return numbers.FirstOrDefault();
        }
    }

}
