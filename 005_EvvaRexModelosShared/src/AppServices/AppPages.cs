/*
 * Route constants for the app's pages, plus helpers that build a route from an Options value or
 * append a parameter to a page or a base URL. AfterLoginPage is an alias for the location selector
 * route. The two-argument routing overloads join page and parameter as given, except the decimal
 * one, which strips slashes from both ends of the page. The three-argument overloads trim trailing
 * slashes from the base and slashes from both ends of the page before joining the parts with
 * single slashes.
 */
using System;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public static class AppPages
    {
        public const string ControlPanel = "/ControlPanel";
        public const string Login = "/login";
        public const string Logout = "/logout";
        public const string Home = "/";
        public const string GruposUbicaciones = "/gruposubicaciones";
        public const string UbicacionSelector = "/ubicacionselector";
        public const string SelectorUbicaciones = "/selectorubicaciones";
        public const string Ubicacion = "/ubicacion";
        public const string Preferencias = "/preferencias";
        public const string Parking = "/parking";
        public const string ParkingCheckIn = "/parking/check-in";
        public const string ParkingExit = "/parking/exit";
        public const string ParkingSession = "/parking/session";

        public const string AfterLoginPage = AppPages.UbicacionSelector;


        public static string GetPathByOption(Options option)
        {
            // Lower-cases the enum name, so an option named Parking would give "/parking".
            return "/" + option.ToString().ToLower().Trim();
        }

        public static string GetPathBasedRouting(this string page, int param)
        {
            // "/parking/session" with 5 gives "/parking/session/5"; a page that ends in a slash
            // would produce a double slash.
            return $"{page}/{param}";
        }

        public static string GetPathBasedRouting(this string page, string param)
        {
            return $"{page}/{param}";
        }

        public static string GetPathBasedRouting(this string page, decimal param)
        {
            // "/parking/session" with 2.5 gives "parking/session/2.5", with no leading slash; the
            // decimal is formatted with the current culture.
            return $"{page.TrimEnd("/".ToCharArray()).TrimStart("/".ToCharArray())}/{param}";
        }

        public static string GetPathBasedRouting(this string urlBase, string page, int param)
        {
            // Base "api/", page "/parking/" and 7 give "api/parking/7".
            return $"{urlBase.TrimEnd("/".ToCharArray())}/{page.TrimEnd("/".ToCharArray()).TrimStart("/".ToCharArray())}/{param}";
        }

        public static string GetPathBasedRouting(this string urlBase, string page, string param)
        {
            return $"{urlBase.TrimEnd("/".ToCharArray())}/{page.TrimEnd("/".ToCharArray()).TrimStart("/".ToCharArray())}/{param}";
        }

        public static string GetPathBasedRouting(this string urlBase, string page, decimal param)
        {
            return $"{urlBase.TrimEnd("/".ToCharArray())}/{page.TrimEnd("/".ToCharArray()).TrimStart("/".ToCharArray())}/{param}";
        }

        public static string GetPathBasedRouting(this string urlBase, string page, bool param)
        {
            // The bool is lower-cased, so true becomes "true" and not "True".
            return $"{urlBase.TrimEnd("/".ToCharArray())}/{page.TrimEnd("/".ToCharArray()).TrimStart("/".ToCharArray())}/{param.ToString().ToLower()}";
        }

        public static string GetPathBasedRouting(this string urlBase, string page, object[] parms)
        {
            // Parameters are joined with "/"; an empty array leaves a trailing slash after the
            // page.
            return $"{urlBase.TrimEnd("/".ToCharArray())}/{page.TrimEnd("/".ToCharArray()).TrimStart("/".ToCharArray())}/{String.Join("/", parms)}";
        }
    }
}
