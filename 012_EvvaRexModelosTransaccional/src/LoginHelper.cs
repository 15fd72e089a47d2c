/*
 * Builds T-SQL batches that create or remove a server login and database user for the account held
 * by a DebugConnection, and runs the create batch. CreateLogin opens a Dapper context as the sa
 * login with the given password, then executes the text from CreateLoginCommand. Values are placed
 * into the SQL as text: SqlLiteral handles quoted strings and SqlIdentifier handles database and
 * user names.
 */
using EvvaRex.Modelos.Shared.Tests;
using System;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.Modelos.Transaccional
{
    public static class LoginHelper
    {
        /// <summary>
        /// Returns true once the create batch has run and false on any exception, whether from the
        /// connection or from SQL, so the caller gets no error detail.
        /// </summary>
        public static Boolean CreateLogin(DebugConnection cx, String saPassword)
        {
            try
            {
                String CxString = cx.GetDapperStringCx("sa", saPassword);
                using (DapperContext dapperCx = DapperContextFromCxString(CxString))
                {
                    String removeCmm = RemoveloginCommand(cx);
                    String CreateCmm = CreateLoginCommand(cx);
                    dapperCx.Execute(CreateCmm, null);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, for example
        /// O'Neil becomes O''Neil; null stays null.
        /// </summary>
        private static String SqlLiteral(String value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the value in square brackets and doubles each closing bracket, so a]b becomes
        /// [a]]b]; null returns null.
        /// </summary>
        private static String SqlIdentifier(String value)
        {
            return value == null ? null : "[" + value.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The batch deletes the user's rows from the extended-properties, user-group and backup
        /// sysusers tables. It drops the database user if sysusers has it, and does the same in
        /// DbArchivos when dbo.gep reports BitBdArchivosExiste as 1 before switching back to Db. It
        /// then drops the user and the server login.
        /// </summary>
        public static String RemoveloginCommand(DebugConnection cx)
        {
            String cmm = $@"  declare @m_Existe char(128) --Crear el Login para Archivos 
  SELECT @m_Existe = name FROM sysusers --Verificar si el login existe 
      WHERE UPPER(name) = '{SqlLiteral(cx.Usuario.ToUpper())}' 
  delete from Segu_Usuarios_PropiedadesExtendidas where StrUsuario = '{SqlLiteral(cx.Usuario)}' 
  delete from segu_usuarios_grupo where UgrnombreUsuario = '{SqlLiteral(cx.Usuario)}' 
  delete from segu_Back_SysUsers where name = '{SqlLiteral(cx.Usuario)}' 
  IF @m_Existe is not null  begin 
      exec sp_dropuser @name_in_db = '{SqlLiteral(cx.Usuario)}' 
  END; 
  IF cast(dbo.gep('BitBdArchivosExiste') as BIT) = 1 begin 
      SET @m_Existe = null 
      USE {SqlIdentifier(cx.DbArchivos)} 
      SELECT @m_Existe = name FROM sysusers --Verificar si el login existe 
          WHERE UPPER(name) = '{SqlLiteral(cx.Usuario.ToUpper())}' 
      IF @m_Existe is not null  begin 
          exec sp_dropuser @name_in_db = '{SqlLiteral(cx.Usuario)}' 
      END 
      USE {SqlIdentifier(cx.Db)} 
  END 
  DROP USER IF EXISTS {SqlIdentifier(cx.Usuario)} 
  exec sp_droplogin @loginame = '{SqlLiteral(cx.Usuario)}' 
";
            return cmm;
        }
        /// <summary>
        /// uid and pwd default to the connection's Usuario and Password. Each step checks first and
        /// creates only what is missing: the server login, a db_owner user, rows in
        /// segu_Back_sysusers, the user in DbArchivos when flagged, and a segu_usuarios_grupo row
        /// with a GrpId taken from segu_Grupos. The segu_Back_sysusers step copies every sysusers
        /// name not yet present, not only uid.
        /// </summary>
        public static String CreateLoginCommand(DebugConnection cx, String uid = null, String pwd = null)
        {
            if (uid == null) uid = cx.Usuario;
            if (pwd == null) pwd = cx.Password;
            return $@" declare @m_Existe char(128) --Crear el Login 
 SELECT @m_Existe = dbname FROM master.dbo.syslogins--Verificar si el login existe 
      WHERE name = '{SqlLiteral(uid)}' 
 IF @m_Existe is null  begin  
      exec sp_addlogin @loginame = '{SqlLiteral(uid)}', @passwd = '{SqlLiteral(pwd)}' 
 END 
 set @m_Existe = null  
 SELECT @m_Existe = name FROM sysusers --Verificar si el login existe  
      WHERE UPPER(name) = '{SqlLiteral(uid.ToUpper())}' 
 IF @m_Existe is null  begin  
      exec sp_adduser @loginame = '{SqlLiteral(uid)}', @grpname = 'db_owner'  
 END 
 SET @m_Existe = null  
 SELECT @m_Existe = name FROM segu_Back_sysusers --Verificar si el login existe 
      WHERE UPPER(name) = '{SqlLiteral(uid.ToUpper())}' 
 IF @m_Existe is null  begin 
    insert into segu_Back_sysusers 
              (name , altuid , islogin , issqluser , issqlrole , isntuser , hasdbaccess , Password) 
        select name , altuid , islogin , issqluser , issqlrole , isntuser , hasdbaccess , Password  
          from sysusers  
          where name not in (select name from segu_Back_sysusers) 
 END 
 IF cast(dbo.gep('BitBdArchivosExiste') as Bit) = 1 begin 
    SET @m_Existe = null 
    USE {SqlIdentifier(cx.DbArchivos)} 
    SELECT @m_Existe = name FROM sysusers --Verificar si el login existe 
        WHERE UPPER(name) = '{SqlLiteral(uid.ToUpper())}' 
    IF @m_Existe is null  begin 
        exec sp_adduser @loginame = '{SqlLiteral(uid)}', @grpname = 'db_owner' 
    END 
    USE {SqlIdentifier(cx.Db)} 
 end 
 declare @mGrupoAsignado char(128) 
 select @mGrupoAsignado = UgrnombreUsuario 
     from segu_usuarios_grupo 
     where UgrnombreUsuario = '{SqlLiteral(uid)}' 
 if (@mGrupoAsignado is null) begin 
     declare @mIntGrupo int 
     select @mIntGrupo = GrpId from segu_Grupos order by GrpId 
     insert into segu_usuarios_grupo 
          select '{SqlLiteral(uid)}', @mIntGrupo ,1 ,'' 
 end 
";
        }
    }
}
