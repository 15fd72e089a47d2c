/*
 * Plain data holder for one contact: name, company, two mobile, home and business numbers, email,
 * other, two fax numbers and a pager, all strings with no logic.
 */
using System;

namespace EvvaRex.Administrativo.BO.Maestros
{
  public class Contacto3CX
  {

    public String FirstName { get; set; }
    public String LastName { get; set; }
    public String Company { get; set; }
    public String Mobile { get; set; }
    public String Mobile2 { get; set; }
    public String Home { get; set; }
    public String Home2 { get; set; }
    public String Business { get; set; }
    public String Business2 { get; set; }
    public String Email { get; set; }
    public String Other { get; set; }
    public String BusinessFax { get; set; }
    public String HomeFax { get; set; }
    public String Pager { get; set; }

  } // Fin clase Contacto3CX
}
