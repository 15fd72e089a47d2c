/*
 * Holds, under Tags.FACEUnidadesdemedida, a flat table of public static fields that each return
 * one EvvaRexTags member; nothing here converts units, checks input or computes anything. All the
 * field initializers run together in the class's static initializer, in written order, before any
 * field is first read, and each read afterwards returns the stored member. A caller writes
 * Tags.FACEUnidadesdemedida.Litro and tests another EvvaRexTags value against it with == or
 * Equals. Entries run in strictly rising order of their members' numeric suffixes, from 251 to
 * 1913, so that suffix locates an entry.
 */
namespace EvvaRex.Modelos.Shared.Enums;

public static partial class Tags
{
    /// <summary>
    /// Gives each unit of measure accepted on electronic invoices a named static field, so callers
    /// can write FACEUnidadesdemedida.Kilogramo instead of a EvvaRexTags member that carries a
    /// numeric suffix. Every field here is named after its EvvaRexTags member with the trailing
    /// underscore and number dropped. New entries should follow that rule, so a field can be found
    /// from its member name and the other way round. The class holds 1,076 fields, and no two of
    /// them name the same member. These are static fields, not constants, so they cannot be switch
    /// case labels, constant patterns or attribute arguments; compare against them with equality
    /// instead.
    /// </summary>
    public static class FACEUnidadesdemedida
    {
        /// <summary>
        /// Unidad and MetroCubico are the only two fields whose suffixes lie below 800 (251 and
        /// 252); every later entry starts from 827. Reading this field, or any other, runs the
        /// single static initializer that assigns all of them, so one entry cannot be loaded alone.
        /// No initializer reads another field of this class, so their textual order changes no
        /// stored value.
        /// </summary>
        public static EvvaRexTags Unidad = EvvaRexTags.Unidad_251;
        /// <summary>
        /// MetroCubico_252 loses its "_252" and becomes MetroCubico. Later fields such as
        /// MetroCubicoNeto, MetroCubicoPorSegundo and MetroCubicoPorHora begin with the same word
        /// but name other members. All fields share the type EvvaRexTags, so the compiler cannot
        /// flag a call site that picks the wrong one of these look-alikes; only the comparison
        /// result at run time differs.
        /// </summary>
        public static EvvaRexTags MetroCubico = EvvaRexTags.MetroCubico_252;
        /// <summary>
        /// From this entry on the suffixes climb without restarting, up to 1913 on the last field.
        /// Placing a new field by its suffix keeps that order, so a reader holding a member such as
        /// MutuamenteDefinido_827 can find its field by scanning numbers alone instead of reading
        /// every name.
        /// </summary>
        public static EvvaRexTags MutuamenteDefinido = EvvaRexTags.MutuamenteDefinido_827;
        /// <summary>
        /// Pagina_828 is stripped to Pagina. Pagina_CopiaImpresa, Pagina_Facsimil and
        /// Pagina_Electronica keep their inner underscore, because only the last underscore and the
        /// number after it are removed. A comparison against Pagina is true for none of those
        /// three, nor for PaginaPorPulgada.
        /// </summary>
        public static EvvaRexTags Pagina = EvvaRexTags.Pagina_828;
        public static EvvaRexTags LineaDeNoticiasDeAgata = EvvaRexTags.LineaDeNoticiasDeAgata_829;
        public static EvvaRexTags PuntoDeConferencia = EvvaRexTags.PuntoDeConferencia_830;
        public static EvvaRexTags Arrastrar = EvvaRexTags.Arrastrar_831;
        public static EvvaRexTags Pipa = EvvaRexTags.Pipa_832;
        /// <summary>
        /// Barril_833 becomes Barril. Fields whose names start with the same word, such as
        /// BarrilNeto, BarrilBruto, BarrilSeco, BarrilImperial and BarrilUsPorDia, hold other
        /// members, and == Barril is false for each of them; code that should accept several of
        /// them has to list each field.
        /// </summary>
        public static EvvaRexTags Barril = EvvaRexTags.Barril_833;
        public static EvvaRexTags Pecho = EvvaRexTags.Pecho_834;
        public static EvvaRexTags VanDeElevacion = EvvaRexTags.VanDeElevacion_835;
        public static EvvaRexTags DiezYardas = EvvaRexTags.DiezYardas_836;
        /// <summary>
        /// Yarda_837 becomes Yarda. Related names are split between singular and plural (Yarda,
        /// YardaCubica, YardaLineal against DiezYardas, CienYardas, MilYardasLineales), so a text
        /// search for "Yarda" finds them all while a search for "Yardas" skips this field and
        /// YardaCubica.
        /// </summary>
        public static EvvaRexTags Yarda = EvvaRexTags.Yarda_837;
        public static EvvaRexTags CienYardasLineales = EvvaRexTags.CienYardasLineales_838;
        public static EvvaRexTags YardaCubica = EvvaRexTags.YardaCubica_839;
        public static EvvaRexTags YardaCuadrada = EvvaRexTags.YardaCuadrada_840;
        public static EvvaRexTags Cadena = EvvaRexTags.Cadena_841;
        /// <summary>
        /// MililitroDeAgua_842 sits far from Mililitro_1064 because entries follow suffix order,
        /// not name order. Fields that share a word can therefore be hundreds of entries apart, and
        /// a search for related names has to cover the whole class.
        /// </summary>
        public static EvvaRexTags MililitroDeAgua = EvvaRexTags.MililitroDeAgua_842;
        /// <summary>
        /// Vatio_843 is singular while VatiosHora_848 is plural, and prefixed forms vary again
        /// (Kilovatio, Megavatio, Nanovatio, Milivatios, Gigavatios, with Microwatt and Picowatt
        /// spelled another way). A search for one spelling will miss some of these fields.
        /// </summary>
        public static EvvaRexTags Vatio = EvvaRexTags.Vatio_843;
        public static EvvaRexTags Estandar = EvvaRexTags.Estandar_844;
        public static EvvaRexTags Envolver = EvvaRexTags.Envolver_845;
        public static EvvaRexTags MesDeTrabajo = EvvaRexTags.MesDeTrabajo_846;
        public static EvvaRexTags PesoPorPulgadaCuadrada = EvvaRexTags.PesoPorPulgadaCuadrada_847;
        public static EvvaRexTags VatiosHora = EvvaRexTags.VatiosHora_848;
        public static EvvaRexTags Rueda = EvvaRexTags.Rueda_849;
        /// <summary>
        /// Names starting with Galon run from GalonDeVino_850 up to GalonEquivalente_1270, and
        /// other fields put the word later (MilGalonesUs, UsGalonesPorMinuto, MedioGalonEeUu). Each
        /// compares unequal to every other, so a test meant to cover several of them must name each
        /// field.
        /// </summary>
        public static EvvaRexTags GalonDeVino = EvvaRexTags.GalonDeVino_850;
        /// <summary>
        /// Semana_851 and DosSemanas_857 are separate members; == Semana is false for DosSemanas,
        /// and no code here relates one to the other.
        /// </summary>
        public static EvvaRexTags Semana = EvvaRexTags.Semana_851;
        public static EvvaRexTags Weber = EvvaRexTags.Weber_852;
        public static EvvaRexTags ToneladaMojada = EvvaRexTags.ToneladaMojada_853;
        public static EvvaRexTags Cable = EvvaRexTags.Cable_854;
        public static EvvaRexTags LibraMojada = EvvaRexTags.LibraMojada_855;
        public static EvvaRexTags VatioPorKilogramo = EvvaRexTags.VatioPorKilogramo_856;
        public static EvvaRexTags DosSemanas = EvvaRexTags.DosSemanas_857;
        public static EvvaRexTags KiloMojado = EvvaRexTags.KiloMojado_858;
        public static EvvaRexTags Visitar = EvvaRexTags.Visitar_859;
        public static EvvaRexTags Abultar = EvvaRexTags.Abultar_860;
        public static EvvaRexTags Voltio = EvvaRexTags.Voltio_861;
        public static EvvaRexTags Frasco = EvvaRexTags.Frasco_862;
        public static EvvaRexTags VoltioAmperioPorKilogramo = EvvaRexTags.VoltioAmperioPorKilogramo_863;
        /// <summary>
        /// MillonesDeUnidades_864, MillonesDeUnidadesInternacionales_1067 and Millon_1068 share a
        /// stem but differ in form, plural Millones against singular Millon, so a search for
        /// "Millon" reaches all three while "Millones" misses Millon and
        /// MillonDeParticulasPorPieCubico.
        /// </summary>
        public static EvvaRexTags MillonesDeUnidades = EvvaRexTags.MillonesDeUnidades_864;
        public static EvvaRexTags DiezMilYardas = EvvaRexTags.DiezMilYardas_865;
        /// <summary>
        /// UsoPorLineaDeTelecomunicacionPromedio_866 spells the shared word in the singular, while
        /// LineaDeTelecomunicacionesEnServicioPromedio_870 and
        /// LineaDeTelecomunicacionesEnServicio_908 use the plural. The last two differ only by the
        /// Promedio ending and are still distinct members.
        /// </summary>
        public static EvvaRexTags UsoPorLineaDeTelecomunicacionPromedio = EvvaRexTags.UsoPorLineaDeTelecomunicacionPromedio_866;
        /// <summary>
        /// DecimaHora_867 and DecimoMinuto_868 differ in the vowel after Decim, as does
        /// DecimoPieCubico_900; a search for "Decim" reaches these and also Decimetro_1299 and
        /// DecimetroCubico_1300.
        /// </summary>
        public static EvvaRexTags DecimaHora = EvvaRexTags.DecimaHora_867;
        public static EvvaRexTags DecimoMinuto = EvvaRexTags.DecimoMinuto_868;
        public static EvvaRexTags PuertoDeTelecomunicaciones = EvvaRexTags.PuertoDeTelecomunicaciones_869;
        public static EvvaRexTags LineaDeTelecomunicacionesEnServicioPromedio = EvvaRexTags.LineaDeTelecomunicacionesEnServicioPromedio_870;
        public static EvvaRexTags Torr = EvvaRexTags.Torr_871;
        public static EvvaRexTags Tableta = EvvaRexTags.Tableta_872;
        public static EvvaRexTags Tratamiento = EvvaRexTags.Tratamiento_873;
        public static EvvaRexTags TanqueCilindrico = EvvaRexTags.TanqueCilindrico_874;
        /// <summary>
        /// MilHojas_875 is one of many fields whose names begin with Mil (MilKilogramos,
        /// MilMetrosLineales, MilPiesCuadrados and others). The bare Mil_1070 is a separate field,
        /// and == Mil is true only for that one.
        /// </summary>
        public static EvvaRexTags MilHojas = EvvaRexTags.MilHojas_875;
        public static EvvaRexTags MilKilogramos = EvvaRexTags.MilKilogramos_876;
        public static EvvaRexTags Tubo = EvvaRexTags.Tubo_877;
        public static EvvaRexTags MilMetrosLineales = EvvaRexTags.MilMetrosLineales_878;
        public static EvvaRexTags ToneladaDeVaporPorHora = EvvaRexTags.ToneladaDeVaporPorHora_879;
        /// <summary>
        /// ToneladaDeSustancia90Percent_Seca_880 shows the rule on a name that already holds digits
        /// and an underscore: only the trailing "_880" goes, leaving
        /// ToneladaDeSustancia90Percent_Seca with its inner "90Percent_Seca" untouched.
        /// </summary>
        public static EvvaRexTags ToneladaDeSustancia90Percent_Seca = EvvaRexTags.ToneladaDeSustancia90Percent_Seca_880;
        public static EvvaRexTags MilPiesCuadrados = EvvaRexTags.MilPiesCuadrados_881;
        public static EvvaRexTags TrillonEur = EvvaRexTags.TrillonEur_882;
        public static EvvaRexTags DiezPiesCuadrados = EvvaRexTags.DiezPiesCuadrados_883;
        public static EvvaRexTags MilMetrosCubicosPorDia = EvvaRexTags.MilMetrosCubicosPorDia_884;
        public static EvvaRexTags MilPies = EvvaRexTags.MilPies_885;
        public static EvvaRexTags DiezPares = EvvaRexTags.DiezPares_886;
        public static EvvaRexTags PaqueteDeDiez = EvvaRexTags.PaqueteDeDiez_887;
        public static EvvaRexTags NumeroDePartes = EvvaRexTags.NumeroDePartes_888;
        /// <summary>
        /// ToneladaToneladaMetrica_889 keeps its repeated word. The rule removes only the trailing
        /// "_889" and never rewrites the rest of the name, so the field is ToneladaToneladaMetrica
        /// and not a shortened form.
        /// </summary>
        public static EvvaRexTags ToneladaToneladaMetrica = EvvaRexTags.ToneladaToneladaMetrica_889;
        public static EvvaRexTags Estano = EvvaRexTags.Estano_890;
        public static EvvaRexTags MilPiesLineales = EvvaRexTags.MilPiesLineales_891;
        public static EvvaRexTags TanqueRectangular = EvvaRexTags.TanqueRectangular_892;
        public static EvvaRexTags MilCentimetrosCuadrados = EvvaRexTags.MilCentimetrosCuadrados_893;
        public static EvvaRexTags MilPulgadasCuadradas = EvvaRexTags.MilPulgadasCuadradas_894;
        public static EvvaRexTags DiezMetrosCuadrados = EvvaRexTags.DiezMetrosCuadrados_895;
        public static EvvaRexTags Totalizador = EvvaRexTags.Totalizador_896;
        public static EvvaRexTags Termia = EvvaRexTags.Termia_897;
        public static EvvaRexTags Camion = EvvaRexTags.Camion_898;
        /// <summary>
        /// KiloampereHoraMilAmperiosHora mixes two spellings of the same stem, Kiloampere and
        /// Amperios, inside one identifier, so a search for either spelling alone still finds it,
        /// but a search for "Amperio" also reaches Amperio_1666 and its family.
        /// </summary>
        public static EvvaRexTags KiloampereHoraMilAmperiosHora = EvvaRexTags.KiloampereHoraMilAmperiosHora_899;
        public static EvvaRexTags DecimoPieCubico = EvvaRexTags.DecimoPieCubico_900;
        public static EvvaRexTags MilPulgadasLineales = EvvaRexTags.MilPulgadasLineales_901;
        public static EvvaRexTags MilImpresiones = EvvaRexTags.MilImpresiones_902;
        public static EvvaRexTags MilGalonesUs = EvvaRexTags.MilGalonesUs_903;
        public static EvvaRexTags CajaDeMil = EvvaRexTags.CajaDeMil_904;
        public static EvvaRexTags BolsaDeMil = EvvaRexTags.BolsaDeMil_905;
        public static EvvaRexTags MilPiezas = EvvaRexTags.MilPiezas_906;
        public static EvvaRexTags MilLibrasBrutas = EvvaRexTags.MilLibrasBrutas_907;
        public static EvvaRexTags LineaDeTelecomunicacionesEnServicio = EvvaRexTags.LineaDeTelecomunicacionesEnServicio_908;
        public static EvvaRexTags Envio = EvvaRexTags.Envio_909;
        public static EvvaRexTags Patinar = EvvaRexTags.Patinar_910;
        /// <summary>
        /// ToneladaUsOToneladaCortaUkUs and TonReinoUnidoOLongtonEeUu_1096 both join alternatives
        /// with a capital O, yet one starts with Tonelada and the other with Ton; a search for
        /// "Tonelada" misses the latter.
        /// </summary>
        public static EvvaRexTags ToneladaUsOToneladaCortaUkUs = EvvaRexTags.ToneladaUsOToneladaCortaUkUs_911;
        public static EvvaRexTags Hoja = EvvaRexTags.Hoja_912;
        /// <summary>
        /// CortoEstandar7200Partidos_913 keeps the "7200" inside its name. Digits in the middle of
        /// a member name are never touched; only the trailing "_913" after the last underscore is
        /// removed.
        /// </summary>
        public static EvvaRexTags CortoEstandar7200Partidos = EvvaRexTags.CortoEstandar7200Partidos_913;
        public static EvvaRexTags HojaMetricaMedida = EvvaRexTags.HojaMetricaMedida_914;
        public static EvvaRexTags Tira = EvvaRexTags.Tira_915;
        /// <summary>
        /// Cuadrado_916 stands alone here, while dozens of other names end with Cuadrado
        /// (MetroCuadrado, PieCuadrado, MillaCuadrada in its feminine form). == Cuadrado is true
        /// only for this field.
        /// </summary>
        public static EvvaRexTags Cuadrado = EvvaRexTags.Cuadrado_916;
        public static EvvaRexTags PaqueteDeEstante = EvvaRexTags.PaqueteDeEstante_917;
        public static EvvaRexTags Son = EvvaRexTags.Son_918;
        public static EvvaRexTags Madeja = EvvaRexTags.Madeja_919;
        public static EvvaRexTags VarillaCuadrada = EvvaRexTags.VarillaCuadrada_920;
        /// <summary>
        /// MillaMillaEstatutaria_921 opens a family that also includes MillaNautica, MillaCuadrada,
        /// MillaPorHora and CuartoDeMilla, with MillasDeTren in the plural; none of them compares
        /// equal to another.
        /// </summary>
        public static EvvaRexTags MillaMillaEstatutaria = EvvaRexTags.MillaMillaEstatutaria_921;
        public static EvvaRexTags HojaDeDeslizamiento = EvvaRexTags.HojaDeDeslizamiento_922;
        public static EvvaRexTags CamionCisternaDividido = EvvaRexTags.CamionCisternaDividido_923;
        /// <summary>
        /// Siemens_924 is the plain form; SiemensPorMetro, Milisiemens, Microsiemens, Kilosiemens
        /// and MegasiemensPorMetro are separate fields spread through the class by suffix.
        /// </summary>
        public static EvvaRexTags Siemens = EvvaRexTags.Siemens_924;
        public static EvvaRexTags Montaje = EvvaRexTags.Montaje_925;
        public static EvvaRexTags ToneladaDeEnvio = EvvaRexTags.ToneladaDeEnvio_926;
        public static EvvaRexTags Segmento = EvvaRexTags.Segmento_927;
        public static EvvaRexTags Conjunto = EvvaRexTags.Conjunto_928;
        public static EvvaRexTags Haz = EvvaRexTags.Haz_929;
        /// <summary>
        /// Segundo_930 begins many compound names (SegundoReciproco, SegundoPascal and others) and
        /// ends others (AmperioSegundo, LuxSegundo, JouleSegundo). == Segundo is true only for
        /// Segundo_930, not for any of these compounds.
        /// </summary>
        public static EvvaRexTags Segundo = EvvaRexTags.Segundo_930;
        public static EvvaRexTags Seccion = EvvaRexTags.Seccion_931;
        public static EvvaRexTags LibraSolida = EvvaRexTags.LibraSolida_932;
        public static EvvaRexTags Escrupulo = EvvaRexTags.Escrupulo_933;
        /// <summary>
        /// MedioAno6Meses_934 keeps its inner "6"; dropping "_934" leaves MedioAno6Meses. The digit
        /// is part of the identifier, so callers must type it.
        /// </summary>
        public static EvvaRexTags MedioAno6Meses = EvvaRexTags.MedioAno6Meses_934;
        public static EvvaRexTags Saco = EvvaRexTags.Saco_935;
        public static EvvaRexTags UnidadDePublicidadEstandar = EvvaRexTags.UnidadDePublicidadEstandar_936;
        public static EvvaRexTags UnidadDeAlmacenamiento = EvvaRexTags.UnidadDeAlmacenamiento_937;
        public static EvvaRexTags Sesion = EvvaRexTags.Sesion_938;
        public static EvvaRexTags SesentaCuartosDePulgada = EvvaRexTags.SesentaCuartosDePulgada_939;
        public static EvvaRexTags MetroCuadradoPorSegundo = EvvaRexTags.MetroCuadradoPorSegundo_940;
        public static EvvaRexTags PieCuadradoPorSegundo = EvvaRexTags.PieCuadradoPorSegundo_941;
        public static EvvaRexTags Correr = EvvaRexTags.Correr_942;
        public static EvvaRexTags IngresoToneladaMilla = EvvaRexTags.IngresoToneladaMilla_943;
        public static EvvaRexTags Reiniciar = EvvaRexTags.Reiniciar_944;
        public static EvvaRexTags RevolucionesPorSegundo = EvvaRexTags.RevolucionesPorSegundo_945;
        public static EvvaRexTags RevolucionesPorMinuto = EvvaRexTags.RevolucionesPorMinuto_946;
        public static EvvaRexTags LibraPorResma = EvvaRexTags.LibraPorResma_947;
        public static EvvaRexTags Rodar = EvvaRexTags.Rodar_948;
        public static EvvaRexTags MedidaMetricaDeResma = EvvaRexTags.MedidaMetricaDeResma_949;
        /// <summary>
        /// Resma_950 is distinct from MedidaMetricaDeResma_949 and LibraPorResma_947, which sit
        /// just before it with lower suffixes; the three compare unequal to one another.
        /// </summary>
        public static EvvaRexTags Resma = EvvaRexTags.Resma_950;
        public static EvvaRexTags Carrete = EvvaRexTags.Carrete_951;
        public static EvvaRexTags MedidaMetricaRollo = EvvaRexTags.MedidaMetricaRollo_952;
        public static EvvaRexTags HoraDeFuncionamientoODeFuncionamiento = EvvaRexTags.HoraDeFuncionamientoODeFuncionamiento_953;
        public static EvvaRexTags Anillo = EvvaRexTags.Anillo_954;
        public static EvvaRexTags Barra = EvvaRexTags.Barra_955;
        public static EvvaRexTags Estante = EvvaRexTags.Estante_956;
        public static EvvaRexTags MilMetrosCubicos = EvvaRexTags.MilMetrosCubicos_957;
        public static EvvaRexTags Caloria = EvvaRexTags.Caloria_958;
        public static EvvaRexTags Pica = EvvaRexTags.Pica_959;
        /// <summary>
        /// CuartoUk, CuartoLiquidoUs, CuartoDeGalonReinoUnido, CuartoSecoEeUu and CuartoDeGalonUs
        /// use four different country tags in their names (Uk, Us, ReinoUnido, EeUu). Searching by
        /// one tag finds only part of the set, here and in fields like PintaReinoUnido and
        /// BushelEeUu.
        /// </summary>
        public static EvvaRexTags CuartoUk = EvvaRexTags.CuartoUk_960;
        public static EvvaRexTags CuartoLiquidoUs = EvvaRexTags.CuartoLiquidoUs_961;
        public static EvvaRexTags CuartoDeGalonReinoUnido = EvvaRexTags.CuartoDeGalonReinoUnido_962;
        public static EvvaRexTags CuartoSecoEeUu = EvvaRexTags.CuartoSecoEeUu_963;
        public static EvvaRexTags CuartoDeGalonUs = EvvaRexTags.CuartoDeGalonUs_964;
        public static EvvaRexTags ManoDePapel = EvvaRexTags.ManoDePapel_965;
        /// <summary>
        /// CuartoDeKilogramo_966 shares its start with CuartoDeDocena_968, CuartoDeUnAno_970 and
        /// CuartoDeMilla_1888; each is a distinct member with no link to the others.
        /// </summary>
        public static EvvaRexTags CuartoDeKilogramo = EvvaRexTags.CuartoDeKilogramo_966;
        public static EvvaRexTags UnCuartoDeHora = EvvaRexTags.UnCuartoDeHora_967;
        public static EvvaRexTags CuartoDeDocena = EvvaRexTags.CuartoDeDocena_968;
        /// <summary>
        /// Pagina_CopiaImpresa_969 has two underscores in its member name. Only the last one and
        /// the "969" after it are dropped, so the field keeps the first underscore as
        /// Pagina_CopiaImpresa.
        /// </summary>
        public static EvvaRexTags Pagina_CopiaImpresa = EvvaRexTags.Pagina_CopiaImpresa_969;
        public static EvvaRexTags CuartoDeUnAno = EvvaRexTags.CuartoDeUnAno_970;
        public static EvvaRexTags Pagina_Facsimil = EvvaRexTags.Pagina_Facsimil_971;
        public static EvvaRexTags Comida = EvvaRexTags.Comida_972;
        /// <summary>
        /// PeckDryReinoUnido and PeckDryUs mix English words with a Spanish country tag; a search
        /// for "Seco", which finds CuartoSecoEeUu and BarrilSeco, does not reach them.
        /// </summary>
        public static EvvaRexTags PeckDryReinoUnido = EvvaRexTags.PeckDryReinoUnido_973;
        public static EvvaRexTags PeckDryUs = EvvaRexTags.PeckDryUs_974;
        public static EvvaRexTags LibraPorPulgadaDeAncho = EvvaRexTags.LibraPorPulgadaDeAncho_975;
        public static EvvaRexTags MediaPintaUs = EvvaRexTags.MediaPintaUs_976;
        public static EvvaRexTags BandejaPaqueteDeBandeja = EvvaRexTags.BandejaPaqueteDeBandeja_977;
        public static EvvaRexTags PintaLiquidaUs = EvvaRexTags.PintaLiquidaUs_978;
        public static EvvaRexTags PintaReinoUnido = EvvaRexTags.PintaReinoUnido_979;
        public static EvvaRexTags PintaSeca = EvvaRexTags.PintaSeca_980;
        /// <summary>
        /// Pinta_981 is the bare form among PintaLiquidaUs, PintaReinoUnido, PintaSeca and
        /// MediaPintaUs; == Pinta is true only for this field.
        /// </summary>
        public static EvvaRexTags Pinta = EvvaRexTags.Pinta_981;
        /// <summary>
        /// Par_982 is a three-letter name that also opens ParDePulgadas, ParcheTransdermico and
        /// Parsec; a search for "Par" also reaches every Paquete field, so searching for the whole
        /// field name is more exact.
        /// </summary>
        public static EvvaRexTags Par = EvvaRexTags.Par_982;
        public static EvvaRexTags PaginaPorPulgada = EvvaRexTags.PaginaPorPulgada_983;
        public static EvvaRexTags LibraPorPulgadaDeLongitud = EvvaRexTags.LibraPorPulgadaDeLongitud_984;
        public static EvvaRexTags LibraNeta = EvvaRexTags.LibraNeta_985;
        public static EvvaRexTags PorcentajeDeLibra = EvvaRexTags.PorcentajeDeLibra_986;
        /// <summary>
        /// Cubo_987 and PulgadaEnCubos_1176 share a stem, but they are separate members and compare
        /// unequal.
        /// </summary>
        public static EvvaRexTags Cubo = EvvaRexTags.Cubo_987;
        public static EvvaRexTags Paquete = EvvaRexTags.Paquete_988;
        public static EvvaRexTags Tono = EvvaRexTags.Tono_989;
        public static EvvaRexTags GalonDePrueba = EvvaRexTags.GalonDePrueba_990;
        public static EvvaRexTags Plato = EvvaRexTags.Plato_991;
        public static EvvaRexTags PaletAscensor = EvvaRexTags.PaletAscensor_992;
        public static EvvaRexTags EquivalenteEnLibras = EvvaRexTags.EquivalenteEnLibras_993;
        public static EvvaRexTags FuerzaDeLibraPorPulgadaCuadrada = EvvaRexTags.FuerzaDeLibraPorPulgadaCuadrada_994;
        public static EvvaRexTags ParDePulgadas = EvvaRexTags.ParDePulgadas_995;
        /// <summary>
        /// Pascal_996 has prefixed relatives (Kilopascal, Megapascal, Gigapascal, Hectopascal,
        /// Milipascal, Micropascal) and compounds such as PascalPorKelvin and SegundoPascal, each
        /// its own field.
        /// </summary>
        public static EvvaRexTags Pascal = EvvaRexTags.Pascal_996;
        /// <summary>
        /// Suffixes are not consecutive: Pascal_996 is followed by PaqueteDeNueve_998. A field's
        /// place in the list therefore cannot be computed from its suffix, only found by scanning
        /// for the number.
        /// </summary>
        public static EvvaRexTags PaqueteDeNueve = EvvaRexTags.PaqueteDeNueve_998;
        public static EvvaRexTags PaqueteDeOcho = EvvaRexTags.PaqueteDeOcho_999;
        /// <summary>
        /// PaqueteDeSiete_1000 is the first four-digit suffix. Sorting member names as text would
        /// put "_1000" before "_998", while this list follows numeric order, so a text sort of the
        /// lines would break the order.
        /// </summary>
        public static EvvaRexTags PaqueteDeSiete = EvvaRexTags.PaqueteDeSiete_1000;
        public static EvvaRexTags PaqueteDeSeis = EvvaRexTags.PaqueteDeSeis_1001;
        public static EvvaRexTags PaqueteDeCinco = EvvaRexTags.PaqueteDeCinco_1002;
        public static EvvaRexTags PaqueteDeCuatro = EvvaRexTags.PaqueteDeCuatro_1003;
        /// <summary>
        /// The PaqueteDe run counts down from Nueve to Tres here, while PaqueteDeDiez_887,
        /// PaqueteDeOnce_1271, PaqueteDeDoce_1280, PaqueteDeCien_1422 and PaqueteDeVeinte_1833 sit
        /// elsewhere; DosPaquetes_1011 reverses the word order and is not found by a search for
        /// "PaqueteDe".
        /// </summary>
        public static EvvaRexTags PaqueteDeTres = EvvaRexTags.PaqueteDeTres_1004;
        public static EvvaRexTags LibraPorPie = EvvaRexTags.LibraPorPie_1005;
        /// <summary>
        /// PorCiento_1006 differs from the Porcentaje fields (PorcentajeDeLibra, PorcentajeDePeso,
        /// PorcentajePor1000Horas), and Por also appears inside hundreds of names, so a search for
        /// "Por" is of little use here.
        /// </summary>
        public static EvvaRexTags PorCiento = EvvaRexTags.PorCiento_1006;
        /// <summary>
        /// Pagina_Electronica_1007 and MediaPagina_Electronica_1214 both keep the inner
        /// "_Electronica"; removing only the trailing number gives fields that still differ by the
        /// Media prefix.
        /// </summary>
        public static EvvaRexTags Pagina_Electronica = EvvaRexTags.Pagina_Electronica_1007;
        public static EvvaRexTags OnzaLiquidaReinoUnido = EvvaRexTags.OnzaLiquidaReinoUnido_1008;
        public static EvvaRexTags OnzaLiquidaUs = EvvaRexTags.OnzaLiquidaUs_1009;
        public static EvvaRexTags HoraExtra = EvvaRexTags.HoraExtra_1010;
        public static EvvaRexTags DosPaquetes = EvvaRexTags.DosPaquetes_1011;
        public static EvvaRexTags OnzaAv = EvvaRexTags.OnzaAv_1012;
        /// <summary>
        /// Ohm_1013 is the plain form; OhmMetro, OhmCentimetro, Megaohm, Kiloohm, Gigaohm and
        /// Microohm are other fields, and MedidorDeMiliohm or MedidorDeNanoohm use a different word
        /// order again.
        /// </summary>
        public static EvvaRexTags Ohm = EvvaRexTags.Ohm_1013;
        public static EvvaRexTags Puntuacion = EvvaRexTags.Puntuacion_1014;
        public static EvvaRexTags Panel = EvvaRexTags.Panel_1015;
        public static EvvaRexTags LibraPorAireSecoToneladaMetrica = EvvaRexTags.LibraPorAireSecoToneladaMetrica_1016;
        /// <summary>
        /// PartePorMil_1017, PartePorBillonUs_1799 and PartePorMillon_1813 share a prefix; a search
        /// for "PartePorMil" also matches PartePorMillon, so exact names matter when editing one of
        /// them.
        /// </summary>
        public static EvvaRexTags PartePorMil = EvvaRexTags.PartePorMil_1017;
        public static EvvaRexTags Vehiculo = EvvaRexTags.Vehiculo_1018;
        public static EvvaRexTags MedidorDeNewton = EvvaRexTags.MedidorDeNewton_1019;
        /// <summary>
        /// RegistroNetoDeToneladas_1020 and ToneladaNeta_1021 are adjacent with consecutive
        /// suffixes but distinct members; ToneladaDeRegistroBruto_1221 orders its words differently
        /// again.
        /// </summary>
        public static EvvaRexTags RegistroNetoDeToneladas = EvvaRexTags.RegistroNetoDeToneladas_1020;
        public static EvvaRexTags ToneladaNeta = EvvaRexTags.ToneladaNeta_1021;
        public static EvvaRexTags NumeroDeRollos = EvvaRexTags.NumeroDeRollos_1022;
        public static EvvaRexTags Micromho = EvvaRexTags.Micromho_1023;
        public static EvvaRexTags Mho = EvvaRexTags.Mho_1024;
        /// <summary>
        /// Fields built as NumeroDe plus a noun (NumeroDePartes, NumeroDePares, NumeroDeParcelas,
        /// NumeroDePaquetes and others) are each separate; == NumeroDePares is false for
        /// NumeroDeParcelas despite the shared prefix.
        /// </summary>
        public static EvvaRexTags NumeroDePares = EvvaRexTags.NumeroDePares_1025;
        public static EvvaRexTags NumeroDeParcelas = EvvaRexTags.NumeroDeParcelas_1026;
        public static EvvaRexTags Entrenar = EvvaRexTags.Entrenar_1027;
        public static EvvaRexTags NumeroDePaquetes = EvvaRexTags.NumeroDePaquetes_1028;
        public static EvvaRexTags Carga = EvvaRexTags.Carga_1029;
        public static EvvaRexTags NumeroDePantallas = EvvaRexTags.NumeroDePantallas_1030;
        /// <summary>
        /// NumeroDeUnidadesInternacionales_1031, CienUnidadesInternacionales_1202 and
        /// MillonesDeUnidadesInternacionales_1067 share an ending but compare unequal; nothing here
        /// scales one into another.
        /// </summary>
        public static EvvaRexTags NumeroDeUnidadesInternacionales = EvvaRexTags.NumeroDeUnidadesInternacionales_1031;
        public static EvvaRexTags GalonImperialNeto = EvvaRexTags.GalonImperialNeto_1032;
        public static EvvaRexTags HoraDelMensaje = EvvaRexTags.HoraDelMensaje_1033;
        /// <summary>
        /// GalonNetoNosotros_1034 puts Neto after Galon, while GalonImperialNeto_1032 puts it last;
        /// the two names share no common ending for a search to rely on.
        /// </summary>
        public static EvvaRexTags GalonNetoNosotros = EvvaRexTags.GalonNetoNosotros_1034;
        public static EvvaRexTags Mensaje = EvvaRexTags.Mensaje_1035;
        public static EvvaRexTags Newton = EvvaRexTags.Newton_1036;
        public static EvvaRexTags LitroNeto = EvvaRexTags.LitroNeto_1037;
        public static EvvaRexTags BarrilNeto = EvvaRexTags.BarrilNeto_1038;
        public static EvvaRexTags NumeroDeCeldas = EvvaRexTags.NumeroDeCeldas_1039;
        public static EvvaRexTags Coche = EvvaRexTags.Coche_1040;
        public static EvvaRexTags NumeroDeBobinas = EvvaRexTags.NumeroDeBobinas_1041;
        public static EvvaRexTags Barcaza = EvvaRexTags.Barcaza_1042;
        public static EvvaRexTags NumeroDeArticulos = EvvaRexTags.NumeroDeArticulos_1043;
        public static EvvaRexTags MiligramoPorKilogramo = EvvaRexTags.MiligramoPorKilogramo_1044;
        public static EvvaRexTags PuntoDeImpresion = EvvaRexTags.PuntoDeImpresion_1045;
        public static EvvaRexTags NumeroDeLineas = EvvaRexTags.NumeroDeLineas_1046;
        public static EvvaRexTags CaloriasDeLaPluma = EvvaRexTags.CaloriasDeLaPluma_1047;
        /// <summary>
        /// MegavatiosHora1000KwH_1048 keeps "1000" in the identifier; removing "_1048" gives
        /// MegavatiosHora1000KwH, with the capital H as it stands.
        /// </summary>
        public static EvvaRexTags MegavatiosHora1000KwH = EvvaRexTags.MegavatiosHora1000KwH_1048;
        /// <summary>
        /// Megavolt_Ampere_1049 keeps its inner underscore. Kilovoltio_Ampere_1123 and
        /// Voltio_Amperio_1369 use other spellings on each side of the underscore, and
        /// VoltioAmperioPorKilogramo_863 has none, so no single search string reaches all four.
        /// </summary>
        public static EvvaRexTags Megavolt_Ampere = EvvaRexTags.Megavolt_Ampere_1049;
        public static EvvaRexTags NumeroDeMults = EvvaRexTags.NumeroDeMults_1050;
        public static EvvaRexTags MetroPorSegundo = EvvaRexTags.MetroPorSegundo_1051;
        /// <summary>
        /// Metro_1052 is the bare form; MetroPorSegundo_1051 just before it and MetroCuadrado_1053
        /// just after are separate. Some related names use Medidor instead (MedidorReciproco,
        /// MedidorDeNewton), and a search for "Metro" does not reach those.
        /// </summary>
        public static EvvaRexTags Metro = EvvaRexTags.Metro_1052;
        public static EvvaRexTags MetroCuadrado = EvvaRexTags.MetroCuadrado_1053;
        public static EvvaRexTags Estera = EvvaRexTags.Estera_1054;
        public static EvvaRexTags MetroPorSegundoAlCuadrado = EvvaRexTags.MetroPorSegundoAlCuadrado_1055;
        public static EvvaRexTags MetroCubicoPorSegundo = EvvaRexTags.MetroCubicoPorSegundo_1056;
        public static EvvaRexTags MetroCubicoPorHora = EvvaRexTags.MetroCubicoPorHora_1057;
        public static EvvaRexTags MilMetros = EvvaRexTags.MilMetros_1058;
        public static EvvaRexTags Megapascal = EvvaRexTags.Megapascal_1059;
        public static EvvaRexTags MillaNautica = EvvaRexTags.MillaNautica_1060;
        /// <summary>
        /// Milimetro_1061 uses one l after Mi, as do Mililitro and Miligramo, while Millicoulomb,
        /// Millinewton and Millitesla use two; a search must try both spellings.
        /// </summary>
        public static EvvaRexTags Milimetro = EvvaRexTags.Milimetro_1061;
        public static EvvaRexTags MilimetroCubico = EvvaRexTags.MilimetroCubico_1062;
        public static EvvaRexTags MilimetroCuadrado = EvvaRexTags.MilimetroCuadrado_1063;
        public static EvvaRexTags Mililitro = EvvaRexTags.Mililitro_1064;
        public static EvvaRexTags MilMillones = EvvaRexTags.MilMillones_1065;
        public static EvvaRexTags MiligramoPorPulgadaCuadrada = EvvaRexTags.MiligramoPorPulgadaCuadrada_1066;
        public static EvvaRexTags MillonesDeUnidadesInternacionales = EvvaRexTags.MillonesDeUnidadesInternacionales_1067;
        public static EvvaRexTags Millon = EvvaRexTags.Millon_1068;
        public static EvvaRexTags Minuto = EvvaRexTags.Minuto_1069;
        /// <summary>
        /// Mil_1070 is the bare field; == Mil is false for every MilX field such as MilPiezas or
        /// MilMetros, and also for Millon_1068 two entries above.
        /// </summary>
        public static EvvaRexTags Mil = EvvaRexTags.Mil_1070;
        public static EvvaRexTags MillaCuadrada = EvvaRexTags.MillaCuadrada_1071;
        public static EvvaRexTags Megahercio = EvvaRexTags.Megahercio_1072;
        public static EvvaRexTags MiligramoPorPieCuadradoPorLado = EvvaRexTags.MiligramoPorPieCuadradoPorLado_1073;
        public static EvvaRexTags AireSecoToneladaMetrica = EvvaRexTags.AireSecoToneladaMetrica_1074;
        public static EvvaRexTags Milicurie = EvvaRexTags.Milicurie_1075;
        /// <summary>
        /// Microgramo_1076 is singular, while MicrogramosPorMetroCubico_1225 is plural; a search
        /// for "Microgramos" misses this field.
        /// </summary>
        public static EvvaRexTags Microgramo = EvvaRexTags.Microgramo_1076;
        public static EvvaRexTags Milibar = EvvaRexTags.Milibar_1077;
        public static EvvaRexTags MilPiesDeTabla = EvvaRexTags.MilPiesDeTabla_1078;
        public static EvvaRexTags MilEquivalentesDeLadrilloEstandar = EvvaRexTags.MilEquivalentesDeLadrilloEstandar_1079;
        public static EvvaRexTags Megavatio = EvvaRexTags.Megavatio_1080;
        public static EvvaRexTags Megametro = EvvaRexTags.Megametro_1081;
        /// <summary>
        /// MegaLitro_1082 has a capital L, unlike Megametro_1081 just above. C# identifiers are
        /// case-sensitive, so Megalitro would not compile; callers must use MegaLitro exactly.
        /// </summary>
        public static EvvaRexTags MegaLitro = EvvaRexTags.MegaLitro_1082;
        public static EvvaRexTags MaquinaPorUnidad = EvvaRexTags.MaquinaPorUnidad_1083;
        public static EvvaRexTags MillonesDeBtuPor1000PiesCubicos = EvvaRexTags.MillonesDeBtuPor1000PiesCubicos_1084;
        public static EvvaRexTags Micropulgada = EvvaRexTags.Micropulgada_1085;
        public static EvvaRexTags Microcurie = EvvaRexTags.Microcurie_1086;
        public static EvvaRexTags ValorMonetario = EvvaRexTags.ValorMonetario_1087;
        public static EvvaRexTags MiligramosPorLitro = EvvaRexTags.MiligramosPorLitro_1088;
        public static EvvaRexTags CintaMagnetica = EvvaRexTags.CintaMagnetica_1089;
        public static EvvaRexTags YardaLineal = EvvaRexTags.YardaLineal_1090;
        public static EvvaRexTags YardaLinealPorLibra = EvvaRexTags.YardaLinealPorLibra_1091;
        public static EvvaRexTags Lux = EvvaRexTags.Lux_1092;
        public static EvvaRexTags Mes = EvvaRexTags.Mes_1093;
        public static EvvaRexTags Lumen = EvvaRexTags.Lumen_1094;
        /// <summary>
        /// Litro_1095 is the bare form; LitroNeto, LitroPorDia, LitroPorMinuto, LitroDeAlcoholPuro
        /// and LitroPorMol are separate. MedioLitro and MegaLitro put the word later.
        /// </summary>
        public static EvvaRexTags Litro = EvvaRexTags.Litro_1095;
        public static EvvaRexTags TonReinoUnidoOLongtonEeUu = EvvaRexTags.TonReinoUnidoOLongtonEeUu_1096;
        public static EvvaRexTags SumaGlobal = EvvaRexTags.SumaGlobal_1097;
        public static EvvaRexTags Capa = EvvaRexTags.Capa_1098;
        /// <summary>
        /// LitroDeAlcoholPuro_1099 and HectolitroDeAlcoholPuro_1191 share an ending but are
        /// separate members; no code here relates their magnitudes.
        /// </summary>
        public static EvvaRexTags LitroDeAlcoholPuro = EvvaRexTags.LitroDeAlcoholPuro_1099;
        public static EvvaRexTags LibraLiquida = EvvaRexTags.LibraLiquida_1100;
        public static EvvaRexTags Mucho = EvvaRexTags.Mucho_1101;
        public static EvvaRexTags Longitud = EvvaRexTags.Longitud_1102;
        /// <summary>
        /// MetroLineal, PulgadaLineal, PieLineal, CentimetroLineal and YardaLineal use the singular
        /// Lineal, while MilMetrosLineales, CienPiesLineales and MilYardasLineales use Lineales; a
        /// search for "Lineal" finds both, "Lineales" only the plurals.
        /// </summary>
        public static EvvaRexTags MetroLineal = EvvaRexTags.MetroLineal_1103;
        public static EvvaRexTags Enlazar = EvvaRexTags.Enlazar_1104;
        public static EvvaRexTags SprayGrande = EvvaRexTags.SprayGrande_1105;
        public static EvvaRexTags PulgadaLineal = EvvaRexTags.PulgadaLineal_1106;
        public static EvvaRexTags HoraDeTrabajo = EvvaRexTags.HoraDeTrabajo_1107;
        public static EvvaRexTags PieLineal = EvvaRexTags.PieLineal_1108;
        /// <summary>
        /// Lite_1110, Litro_1095 and Litera_1644 differ by a few letters. A slip from one to
        /// another still compiles, because all three exist and share a type, and simply compares
        /// unequal at run time.
        /// </summary>
        public static EvvaRexTags Lite = EvvaRexTags.Lite_1110;
        public static EvvaRexTags LitroPorDia = EvvaRexTags.LitroPorDia_1111;
        public static EvvaRexTags CentimetroLineal = EvvaRexTags.CentimetroLineal_1112;
        public static EvvaRexTags LibraTroy = EvvaRexTags.LibraTroy_1113;
        /// <summary>
        /// Libra_1114 is the bare form among many Libra fields (LibraTroy, LibraNeta, LibraBruta,
        /// LibraSeca and others); == Libra is false for each of those.
        /// </summary>
        public static EvvaRexTags Libra = EvvaRexTags.Libra_1114;
        public static EvvaRexTags LibraPorPulgadaCubica = EvvaRexTags.LibraPorPulgadaCubica_1115;
        public static EvvaRexTags LitroPorMinuto = EvvaRexTags.LitroPorMinuto_1116;
        public static EvvaRexTags MililitroPorKilogramo = EvvaRexTags.MililitroPorKilogramo_1117;
        public static EvvaRexTags Kilovatio = EvvaRexTags.Kilovatio_1118;
        /// <summary>
        /// KilovatiosHora_1119 puts Hora last, while HoraDeGigavatios_1217 and HoraDeTeravatio_1382
        /// put it first; searching by either word order finds only part of these fields.
        /// </summary>
        public static EvvaRexTags KilovatiosHora = EvvaRexTags.KilovatiosHora_1119;
        public static EvvaRexTags KilogramosPorMilimetro = EvvaRexTags.KilogramosPorMilimetro_1120;
        public static EvvaRexTags Kilovoltio = EvvaRexTags.Kilovoltio_1121;
        public static EvvaRexTags Kilovar = EvvaRexTags.Kilovar_1122;
        /// <summary>
        /// Kilovoltio_Ampere_1123 keeps the underscore between its two words; only "_1123" is
        /// removed. Kilovoltio_1121 two entries above is a different field.
        /// </summary>
        public static EvvaRexTags Kilovoltio_Ampere = EvvaRexTags.Kilovoltio_Ampere_1123;
        public static EvvaRexTags KilogramoDeUranio = EvvaRexTags.KilogramoDeUranio_1124;
        public static EvvaRexTags Kilotonne = EvvaRexTags.Kilotonne_1125;
        public static EvvaRexTags Kilometro = EvvaRexTags.Kilometro_1126;
        public static EvvaRexTags Equipo = EvvaRexTags.Equipo_1127;
        public static EvvaRexTags KilogramoDeHidroxidoDeSodioSodaCaustica = EvvaRexTags.KilogramoDeHidroxidoDeSodioSodaCaustica_1128;
        /// <summary>
        /// KilogramoDeSustancia90Percent_Seca_1129 mirrors ToneladaDeSustancia90Percent_Seca_880:
        /// the inner "90Percent_Seca" stays and only "_1129" goes.
        /// </summary>
        public static EvvaRexTags KilogramoDeSustancia90Percent_Seca = EvvaRexTags.KilogramoDeSustancia90Percent_Seca_1129;
        public static EvvaRexTags MilLibrasPorPulgadaCuadrada = EvvaRexTags.MilLibrasPorPulgadaCuadrada_1130;
        /// <summary>
        /// Kilorã_Pi_Ntgen keeps its non-ASCII letter and both inner underscores; only "_1131" is
        /// dropped. C# accepts Unicode letters in identifiers, so references must use this exact
        /// spelling, and a version typed with plain ASCII letters names an identifier that does not
        /// exist.
        /// </summary>
        public static EvvaRexTags Kilorã_Pi_Ntgen = EvvaRexTags.Kilorã_Pi_Ntgen_1131;
        public static EvvaRexTags KilogramoDePentoxidoDeFosforoAnhidridoFosforico = EvvaRexTags.KilogramoDePentoxidoDeFosforoAnhidridoFosforico_1132;
        public static EvvaRexTags KilogramoDeOxidoDePotasio = EvvaRexTags.KilogramoDeOxidoDePotasio_1133;
        public static EvvaRexTags KilogramoDeHidroxidoDePotasioPotasaCaustica = EvvaRexTags.KilogramoDeHidroxidoDePotasioPotasaCaustica_1134;
        public static EvvaRexTags Kilopascal = EvvaRexTags.Kilopascal_1135;
        /// <summary>
        /// MilliequivalenciaDePotasaCausticaPorGramoDeProducto uses the two-l Milli spelling; a
        /// search for "Miliequivalencia" with one l misses it.
        /// </summary>
        public static EvvaRexTags MilliequivalenciaDePotasaCausticaPorGramoDeProducto = EvvaRexTags.MilliequivalenciaDePotasaCausticaPorGramoDeProducto_1136;
        public static EvvaRexTags Nudo = EvvaRexTags.Nudo_1137;
        public static EvvaRexTags KilogramoDeSustanciaNombrada = EvvaRexTags.KilogramoDeSustanciaNombrada_1138;
        public static EvvaRexTags KilogramoDeNitrogeno = EvvaRexTags.KilogramoDeNitrogeno_1139;
        public static EvvaRexTags KilogramoPorMetroCubico = EvvaRexTags.KilogramoPorMetroCubico_1140;
        public static EvvaRexTags KilometroCuadrado = EvvaRexTags.KilometroCuadrado_1141;
        public static EvvaRexTags KilometroPorHora = EvvaRexTags.KilometroPorHora_1142;
        public static EvvaRexTags KilogramoPorMetro = EvvaRexTags.KilogramoPorMetro_1143;
        public static EvvaRexTags Kilojoule = EvvaRexTags.Kilojoule_1144;
        /// <summary>
        /// Kilosegmento_1145 and Kilosegundo_1609 differ only after Kiloseg, so autocompletion can
        /// offer the wrong one; both compile and compare unequal.
        /// </summary>
        public static EvvaRexTags Kilosegmento = EvvaRexTags.Kilosegmento_1145;
        public static EvvaRexTags KilogramoPorMilimetroDeAncho = EvvaRexTags.KilogramoPorMilimetroDeAncho_1146;
        public static EvvaRexTags Kilohercio = EvvaRexTags.Kilohercio_1147;
        public static EvvaRexTags KilogramoPorSegundo = EvvaRexTags.KilogramoPorSegundo_1148;
        /// <summary>
        /// Kilogramo_1149 is distinct from KilogramoDecimal, KilogramoBruto, KilogramoNeto and
        /// KilogramosTeoricos; == Kilogramo is false for all of them, so a test meant to accept
        /// several must name each.
        /// </summary>
        public static EvvaRexTags Kilogramo = EvvaRexTags.Kilogramo_1149;
        public static EvvaRexTags Barrilete = EvvaRexTags.Barrilete_1150;
        public static EvvaRexTags Kilopacket = EvvaRexTags.Kilopacket_1151;
        public static EvvaRexTags Kelvin = EvvaRexTags.Kelvin_1152;
        public static EvvaRexTags KilogramoDecimal = EvvaRexTags.KilogramoDecimal_1153;
        public static EvvaRexTags Kilobar = EvvaRexTags.Kilobar_1154;
        /// <summary>
        /// Kilocharacter_1155 and Kilopacket_1151 use English words after Kilo, unlike most Spanish
        /// neighbours; a search by a Spanish word will not find them.
        /// </summary>
        public static EvvaRexTags Kilocharacter = EvvaRexTags.Kilocharacter_1155;
        public static EvvaRexTags Pastel = EvvaRexTags.Pastel_1156;
        public static EvvaRexTags Kilolitro = EvvaRexTags.Kilolitro_1157;
        public static EvvaRexTags AmperiosKilovoltiosReactivos = EvvaRexTags.AmperiosKilovoltiosReactivos_1158;
        public static EvvaRexTags KilovoltioAmperioHoraReactiva = EvvaRexTags.KilovoltioAmperioHoraReactiva_1159;
        public static EvvaRexTags KilovoltiosAmperiosReactivosDeDemanda = EvvaRexTags.KilovoltiosAmperiosReactivosDeDemanda_1160;
        public static EvvaRexTags DemandaDeKilovatios = EvvaRexTags.DemandaDeKilovatios_1161;
        public static EvvaRexTags Tarro = EvvaRexTags.Tarro_1162;
        /// <summary>
        /// Joule_1163 and JoulePorKelvin use the spelling Joule, while JuliosPorKilogramo,
        /// JuliosPorMol, Megajulio and Terajulio use Julio; searching one spelling misses the other
        /// group.
        /// </summary>
        public static EvvaRexTags Joule = EvvaRexTags.Joule_1163;
        public static EvvaRexTags Articulacion = EvvaRexTags.Articulacion_1164;
        public static EvvaRexTags MegajulioPorMetroCubico = EvvaRexTags.MegajulioPorMetroCubico_1165;
        public static EvvaRexTags MegajulioPorKilogramo = EvvaRexTags.MegajulioPorKilogramo_1166;
        public static EvvaRexTags Jarra = EvvaRexTags.Jarra_1167;
        public static EvvaRexTags JoulePorKelvin = EvvaRexTags.JoulePorKelvin_1168;
        public static EvvaRexTags Jumbo = EvvaRexTags.Jumbo_1169;
        public static EvvaRexTags JuliosPorKilogramo = EvvaRexTags.JuliosPorKilogramo_1170;
        public static EvvaRexTags PulgadaPorSegundoAlCuadradoAceleracion = EvvaRexTags.PulgadaPorSegundoAlCuadradoAceleracion_1171;
        public static EvvaRexTags PulgadaPorSegundoVelocidadLineal = EvvaRexTags.PulgadaPorSegundoVelocidadLineal_1172;
        public static EvvaRexTags PiedraReinoUnido = EvvaRexTags.PiedraReinoUnido_1173;
        /// <summary>
        /// ConteoPorCentimetro_1174, ContarPorPulgada_1184 and ContarPorMinuto_1803 use two
        /// different words for the same idea of counting, so they do not share a prefix.
        /// </summary>
        public static EvvaRexTags ConteoPorCentimetro = EvvaRexTags.ConteoPorCentimetro_1174;
        public static EvvaRexTags PolizaDeSeguros = EvvaRexTags.PolizaDeSeguros_1175;
        public static EvvaRexTags PulgadaEnCubos = EvvaRexTags.PulgadaEnCubos_1176;
        public static EvvaRexTags PulgadaCuadrada = EvvaRexTags.PulgadaCuadrada_1177;
        /// <summary>
        /// Pulgada_1178 is the bare form among PulgadaCuadrada, PulgadaPorMinuto, PulgadaLineal,
        /// MiliPulgadas and others, each a separate member.
        /// </summary>
        public static EvvaRexTags Pulgada = EvvaRexTags.Pulgada_1178;
        public static EvvaRexTags Impresion = EvvaRexTags.Impresion_1179;
        public static EvvaRexTags PulgadaPorMinuto = EvvaRexTags.PulgadaPorMinuto_1180;
        public static EvvaRexTags ColumnaPulgada = EvvaRexTags.ColumnaPulgada_1181;
        public static EvvaRexTags PulgadasDeAgua = EvvaRexTags.PulgadasDeAgua_1182;
        public static EvvaRexTags Persona = EvvaRexTags.Persona_1183;
        public static EvvaRexTags ContarPorPulgada = EvvaRexTags.ContarPorPulgada_1184;
        public static EvvaRexTags PulgadaLibra = EvvaRexTags.PulgadaLibra_1185;
        public static EvvaRexTags CienYardas = EvvaRexTags.CienYardas_1186;
        /// <summary>
        /// Hora_1187 cannot be a switch case label because it is a field, not a constant; a switch
        /// on an EvvaRexTags value u can instead use a guard such as "case var x when x ==
        /// Tags.FACEUnidadesdemedida.Hora:".
        /// </summary>
        public static EvvaRexTags Hora = EvvaRexTags.Hora_1187;
        public static EvvaRexTags Hertz = EvvaRexTags.Hertz_1188;
        public static EvvaRexTags MediaHora = EvvaRexTags.MediaHora_1189;
        public static EvvaRexTags CienPiesCuadrados = EvvaRexTags.CienPiesCuadrados_1190;
        public static EvvaRexTags HectolitroDeAlcoholPuro = EvvaRexTags.HectolitroDeAlcoholPuro_1191;
        public static EvvaRexTags MilimetroConvencionalDeAgua = EvvaRexTags.MilimetroConvencionalDeAgua_1192;
        public static EvvaRexTags CienOnzasTroy = EvvaRexTags.CienOnzasTroy_1193;
        public static EvvaRexTags MilimetroConvencionalDeMercurio = EvvaRexTags.MilimetroConvencionalDeMercurio_1194;
        public static EvvaRexTags Hectometro = EvvaRexTags.Hectometro_1195;
        public static EvvaRexTags MillonesDeMetrosCubicos = EvvaRexTags.MillonesDeMetrosCubicos_1196;
        public static EvvaRexTags MillaPorHora = EvvaRexTags.MillaPorHora_1197;
        public static EvvaRexTags Hectolitro = EvvaRexTags.Hectolitro_1198;
        public static EvvaRexTags CienPiesLineales = EvvaRexTags.CienPiesLineales_1199;
        public static EvvaRexTags CienKilogramos = EvvaRexTags.CienKilogramos_1200;
        public static EvvaRexTags CaballoMetrico = EvvaRexTags.CaballoMetrico_1201;
        public static EvvaRexTags CienUnidadesInternacionales = EvvaRexTags.CienUnidadesInternacionales_1202;
        public static EvvaRexTags CienHojas = EvvaRexTags.CienHojas_1203;
        public static EvvaRexTags CienPiesCubicos = EvvaRexTags.CienPiesCubicos_1204;
        public static EvvaRexTags Hectogramo = EvvaRexTags.Hectogramo_1205;
        /// <summary>
        /// CienPies_1206 sits among CienPiesCuadrados, CienPiesLineales, CienPiesCubicos and
        /// CienPiesDeTabla; each is its own member and the bare CienPies matches none of the
        /// others.
        /// </summary>
        public static EvvaRexTags CienPies = EvvaRexTags.CienPies_1206;
        public static EvvaRexTags MediaDocena = EvvaRexTags.MediaDocena_1207;
        public static EvvaRexTags CienCuentas = EvvaRexTags.CienCuentas_1208;
        public static EvvaRexTags CienCajas = EvvaRexTags.CienCajas_1209;
        public static EvvaRexTags Hectobar = EvvaRexTags.Hectobar_1210;
        public static EvvaRexTags Hectarea = EvvaRexTags.Hectarea_1211;
        /// <summary>
        /// MedioLitro_1213 uses the masculine Medio while MediaHora and MediaDocena use Media; a
        /// search for "Medi" reaches both forms.
        /// </summary>
        public static EvvaRexTags MedioLitro = EvvaRexTags.MedioLitro_1213;
        public static EvvaRexTags MediaPagina_Electronica = EvvaRexTags.MediaPagina_Electronica_1214;
        public static EvvaRexTags SistemaDeMedicion = EvvaRexTags.SistemaDeMedicion_1215;
        public static EvvaRexTags PatioBruto = EvvaRexTags.PatioBruto_1216;
        public static EvvaRexTags HoraDeGigavatios = EvvaRexTags.HoraDeGigavatios_1217;
        public static EvvaRexTags GalonPorMilPiesCubicos = EvvaRexTags.GalonPorMilPiesCubicos_1218;
        public static EvvaRexTags Gigajoule = EvvaRexTags.Gigajoule_1219;
        public static EvvaRexTags ToneladaBruta = EvvaRexTags.ToneladaBruta_1220;
        public static EvvaRexTags ToneladaDeRegistroBruto = EvvaRexTags.ToneladaDeRegistroBruto_1221;
        public static EvvaRexTags Bruto = EvvaRexTags.Bruto_1222;
        public static EvvaRexTags Grano = EvvaRexTags.Grano_1223;
        /// <summary>
        /// Gramo_1224 is the bare form; compounds such as GramoPorLitro, GramoPorMol and
        /// GramoPorKilogramo, and prefixed forms such as Kilogramo or Miligramo, are all other
        /// fields.
        /// </summary>
        public static EvvaRexTags Gramo = EvvaRexTags.Gramo_1224;
        public static EvvaRexTags MicrogramosPorMetroCubico = EvvaRexTags.MicrogramosPorMetroCubico_1225;
        public static EvvaRexTags MiligramoPorMetroCubico = EvvaRexTags.MiligramoPorMetroCubico_1226;
        public static EvvaRexTags MiligramosPorMetroCuadrado = EvvaRexTags.MiligramosPorMetroCuadrado_1227;
        public static EvvaRexTags GalonBruto = EvvaRexTags.GalonBruto_1228;
        public static EvvaRexTags GramoPorMetroCuadrado = EvvaRexTags.GramoPorMetroCuadrado_1229;
        /// <summary>
        /// Galon_1230 is the plain form; == Galon is false for GalonBruto, GalonReinoUnido,
        /// GalonSecoEeUu and every other field whose name only begins with Galon.
        /// </summary>
        public static EvvaRexTags Galon = EvvaRexTags.Galon_1230;
        public static EvvaRexTags GalonReinoUnido = EvvaRexTags.GalonReinoUnido_1231;
        public static EvvaRexTags GalonSecoEeUu = EvvaRexTags.GalonSecoEeUu_1232;
        public static EvvaRexTags GramoPorLitro = EvvaRexTags.GramoPorLitro_1233;
        public static EvvaRexTags GramoPorMililitro = EvvaRexTags.GramoPorMililitro_1234;
        public static EvvaRexTags GillReinoUnido = EvvaRexTags.GillReinoUnido_1235;
        public static EvvaRexTags Branquias = EvvaRexTags.Branquias_1236;
        public static EvvaRexTags MedioGalonEeUu = EvvaRexTags.MedioGalonEeUu_1237;
        public static EvvaRexTags GramoDeIsotopoFisionable = EvvaRexTags.GramoDeIsotopoFisionable_1239;
        /// <summary>
        /// GramoPorMetroGramoPor100Centimetros_1240 keeps the inner "100"; only "_1240" is removed.
        /// </summary>
        public static EvvaRexTags GramoPorMetroGramoPor100Centimetros = EvvaRexTags.GramoPorMetroGramoPor100Centimetros_1240;
        public static EvvaRexTags LibraPorGalonUs = EvvaRexTags.LibraPorGalonUs_1241;
        public static EvvaRexTags BarrilBruto = EvvaRexTags.BarrilBruto_1242;
        public static EvvaRexTags GramoPor100Gramo = EvvaRexTags.GramoPor100Gramo_1243;
        public static EvvaRexTags Gigabecquerel = EvvaRexTags.Gigabecquerel_1244;
        public static EvvaRexTags GalonUsPorDia = EvvaRexTags.GalonUsPorDia_1245;
        public static EvvaRexTags HojaDeMicroficha = EvvaRexTags.HojaDeMicroficha_1246;
        public static EvvaRexTags GalonImperialPorMinuto = EvvaRexTags.GalonImperialPorMinuto_1247;
        /// <summary>
        /// UsGalonesPorMinuto_1248 puts the country tag first and uses the plural, while
        /// GalonImperialPorMinuto_1247 puts the qualifier after Galon; a search for "GalonUs"
        /// misses this field.
        /// </summary>
        public static EvvaRexTags UsGalonesPorMinuto = EvvaRexTags.UsGalonesPorMinuto_1248;
        public static EvvaRexTags GramoPorKilogramo = EvvaRexTags.GramoPorKilogramo_1249;
        public static EvvaRexTags PieCubico = EvvaRexTags.PieCubico_1250;
        public static EvvaRexTags PieCuadrado = EvvaRexTags.PieCuadrado_1251;
        public static EvvaRexTags PiePorSegundo = EvvaRexTags.PiePorSegundo_1252;
        public static EvvaRexTags PiePorMinuto = EvvaRexTags.PiePorMinuto_1253;
        public static EvvaRexTags LibraPorPieCuadrado = EvvaRexTags.LibraPorPieCuadrado_1254;
        /// <summary>
        /// Pie_1255 is a short stem: a search for "Pie" also reaches PiedraReinoUnido and every Pie
        /// compound, so matching the whole identifier is the safe way to find it.
        /// </summary>
        public static EvvaRexTags Pie = EvvaRexTags.Pie_1255;
        public static EvvaRexTags MillonesDePiesCubicos = EvvaRexTags.MillonesDePiesCubicos_1256;
        public static EvvaRexTags ToneladaEnEscamas = EvvaRexTags.ToneladaEnEscamas_1257;
        public static EvvaRexTags Micromol = EvvaRexTags.Micromol_1258;
        public static EvvaRexTags ParcheTransdermico = EvvaRexTags.ParcheTransdermico_1259;
        public static EvvaRexTags CienMetrosCubicos = EvvaRexTags.CienMetrosCubicos_1260;
        public static EvvaRexTags PieDePista = EvvaRexTags.PieDePista_1261;
        public static EvvaRexTags MillonDeParticulasPorPieCubico = EvvaRexTags.MillonDeParticulasPorPieCubico_1262;
        public static EvvaRexTags MilPiesCubicos = EvvaRexTags.MilPiesCubicos_1263;
        public static EvvaRexTags Campo = EvvaRexTags.Campo_1264;
        /// <summary>
        /// Faradio_1265 and FaradioPorMetro use Faradio, while Nanofarad, Picofarad, Microfarad and
        /// Millifarad use Farad, and MicrofaradaPorMetro uses Farada; these spellings share only
        /// "Farad".
        /// </summary>
        public static EvvaRexTags Faradio = EvvaRexTags.Faradio_1265;
        /// <summary>
        /// GradoFahrenheit_1266, GradoCelsius_1436 and GradoRankin_1731 share the Grado prefix and
        /// are separate members; no code here converts among them.
        /// </summary>
        public static EvvaRexTags GradoFahrenheit = EvvaRexTags.GradoFahrenheit_1266;
        public static EvvaRexTags FibraPorCentimetroCubicoDeAire = EvvaRexTags.FibraPorCentimetroCubicoDeAire_1267;
        public static EvvaRexTags MilPiesCubicosPorDia = EvvaRexTags.MilPiesCubicosPorDia_1268;
        public static EvvaRexTags Sobre = EvvaRexTags.Sobre_1269;
        public static EvvaRexTags GalonEquivalente = EvvaRexTags.GalonEquivalente_1270;
        public static EvvaRexTags PaqueteDeOnce = EvvaRexTags.PaqueteDeOnce_1271;
        public static EvvaRexTags OnzaPorYardaCuadrada = EvvaRexTags.OnzaPorYardaCuadrada_1272;
        public static EvvaRexTags CentesimaDeQuilate = EvvaRexTags.CentesimaDeQuilate_1273;
        public static EvvaRexTags CasillaDeCorreoElectronico = EvvaRexTags.CasillaDeCorreoElectronico_1274;
        /// <summary>
        /// Cada_1275 and CadaUnoPorMes_1437 share a prefix but compare unequal.
        /// </summary>
        public static EvvaRexTags Cada = EvvaRexTags.Cada_1275;
        public static EvvaRexTags ToneladaMetricaLarga = EvvaRexTags.ToneladaMetricaLarga_1276;
        public static EvvaRexTags KilogramoBruto = EvvaRexTags.KilogramoBruto_1277;
        public static EvvaRexTags Remolque = EvvaRexTags.Remolque_1278;
        public static EvvaRexTags Cinturon = EvvaRexTags.Cinturon_1279;
        public static EvvaRexTags PaqueteDeDoce = EvvaRexTags.PaqueteDeDoce_1280;
        /// <summary>
        /// Docena_1281 is the bare form; DocenaRollo, DocenaPar, DocenaPieza, MediaDocena and
        /// CuartoDeDocena are separate members.
        /// </summary>
        public static EvvaRexTags Docena = EvvaRexTags.Docena_1281;
        public static EvvaRexTags LibroDeDirectorio = EvvaRexTags.LibroDeDirectorio_1282;
        public static EvvaRexTags DinaPorCentimetro = EvvaRexTags.DinaPorCentimetro_1283;
        public static EvvaRexTags Pennyweight = EvvaRexTags.Pennyweight_1284;
        public static EvvaRexTags Dina = EvvaRexTags.Dina_1285;
        public static EvvaRexTags Decitonne = EvvaRexTags.Decitonne_1286;
        public static EvvaRexTags ToneladaSeca = EvvaRexTags.ToneladaSeca_1287;
        public static EvvaRexTags Monitor = EvvaRexTags.Monitor_1288;
        public static EvvaRexTags DracmaReinoUnido = EvvaRexTags.DracmaReinoUnido_1289;
        public static EvvaRexTags DocenaRollo = EvvaRexTags.DocenaRollo_1290;
        public static EvvaRexTags DramReinoUnido = EvvaRexTags.DramReinoUnido_1291;
        public static EvvaRexTags DramUs = EvvaRexTags.DramUs_1292;
        public static EvvaRexTags Tambor = EvvaRexTags.Tambor_1293;
        public static EvvaRexTags RegistroDeDatos = EvvaRexTags.RegistroDeDatos_1294;
        public static EvvaRexTags TonelajeDeDesplazamiento = EvvaRexTags.TonelajeDeDesplazamiento_1295;
        public static EvvaRexTags DocenaPar = EvvaRexTags.DocenaPar_1296;
        public static EvvaRexTags DocenaPieza = EvvaRexTags.DocenaPieza_1297;
        public static EvvaRexTags MedidorDeDecinewton = EvvaRexTags.MedidorDeDecinewton_1298;
        public static EvvaRexTags Decimetro = EvvaRexTags.Decimetro_1299;
        public static EvvaRexTags DecimetroCubico = EvvaRexTags.DecimetroCubico_1300;
        /// <summary>
        /// NformaciCuadrado_1301 and NformaciCubicoPorMol_1742 keep their names exactly as written
        /// once the suffix is dropped; references must use these spellings.
        /// </summary>
        public static EvvaRexTags NformaciCuadrado = EvvaRexTags.NformaciCuadrado_1301;
        public static EvvaRexTags Decilitro = EvvaRexTags.Decilitro_1302;
        public static EvvaRexTags Decagramo = EvvaRexTags.Decagramo_1303;
        public static EvvaRexTags Dispensador = EvvaRexTags.Dispensador_1304;
        public static EvvaRexTags Decigramo = EvvaRexTags.Decigramo_1305;
        public static EvvaRexTags Decada = EvvaRexTags.Decada_1306;
        public static EvvaRexTags Acuerdo = EvvaRexTags.Acuerdo_1307;
        public static EvvaRexTags LaLicenciatura = EvvaRexTags.LaLicenciatura_1308;
        public static EvvaRexTags Disco = EvvaRexTags.Disco_1309;
        public static EvvaRexTags LibraSeca = EvvaRexTags.LibraSeca_1310;
        /// <summary>
        /// Dia_1311 is the bare form; DiezDias, LitroPorDia, GalonUsPorDia and BarrilUsPorDia
        /// contain the word elsewhere, and a search for "Dia" also reaches
        /// DiaDePotenciaDelCaballoPorToneladaMetricaSecaAlAire.
        /// </summary>
        public static EvvaRexTags Dia = EvvaRexTags.Dia_1311;
        public static EvvaRexTags DiezDias = EvvaRexTags.DiezDias_1312;
        public static EvvaRexTags Despreciar = EvvaRexTags.Despreciar_1313;
        public static EvvaRexTags Manga = EvvaRexTags.Manga_1314;
        public static EvvaRexTags LibraDeMasa = EvvaRexTags.LibraDeMasa_1315;
        public static EvvaRexTags CargaDePaletUnidad = EvvaRexTags.CargaDePaletUnidad_1316;
        public static EvvaRexTags LibraBruta = EvvaRexTags.LibraBruta_1317;
        public static EvvaRexTags JuliosPorGramo = EvvaRexTags.JuliosPorGramo_1318;
        public static EvvaRexTags SegundoPorMetroCubicoRadianes = EvvaRexTags.SegundoPorMetroCubicoRadianes_1319;
        public static EvvaRexTags SegundoPorMetroCubico = EvvaRexTags.SegundoPorMetroCubico_1320;
        public static EvvaRexTags Banda = EvvaRexTags.Banda_1321;
        public static EvvaRexTags MovimientoRapidoDelOjo = EvvaRexTags.MovimientoRapidoDelOjo_1322;
        public static EvvaRexTags MetroCubicoNeto = EvvaRexTags.MetroCubicoNeto_1323;
        /// <summary>
        /// DinaPorCentimetroCuadrado_1324 uses Dina, while DynSegundoPorCentimetroCubico_1728 uses
        /// Dyn; a search for "Dina" misses the latter.
        /// </summary>
        public static EvvaRexTags DinaPorCentimetroCuadrado = EvvaRexTags.DinaPorCentimetroCuadrado_1324;
        public static EvvaRexTags MillicoulombPorMetroCuadrado = EvvaRexTags.MillicoulombPorMetroCuadrado_1325;
        public static EvvaRexTags MillicoulombPorMetroCubico = EvvaRexTags.MillicoulombPorMetroCubico_1326;
        public static EvvaRexTags MilimolPorKilogramo = EvvaRexTags.MilimolPorKilogramo_1327;
        public static EvvaRexTags Millicoulomb = EvvaRexTags.Millicoulomb_1328;
        public static EvvaRexTags MicrowattPorMetroCuadrado = EvvaRexTags.MicrowattPorMetroCuadrado_1329;
        public static EvvaRexTags MedidorDeMillinewton = EvvaRexTags.MedidorDeMillinewton_1330;
        public static EvvaRexTags Microvoltio = EvvaRexTags.Microvoltio_1331;
        public static EvvaRexTags Microtesla = EvvaRexTags.Microtesla_1332;
        public static EvvaRexTags Microwatt = EvvaRexTags.Microwatt_1333;
        public static EvvaRexTags PuntajeDeDrenaje = EvvaRexTags.PuntajeDeDrenaje_1334;
        public static EvvaRexTags Megacoulomb = EvvaRexTags.Megacoulomb_1336;
        public static EvvaRexTags TablaInternacionalItCaloriasPorGramoKelvin = EvvaRexTags.TablaInternacionalItCaloriasPorGramoKelvin_1337;
        public static EvvaRexTags TablaInternacionalItCaloriasPorGramo = EvvaRexTags.TablaInternacionalItCaloriasPorGramo_1338;
        public static EvvaRexTags KilogramoPorMol = EvvaRexTags.KilogramoPorMol_1339;
        public static EvvaRexTags JouleMetroCuadrado = EvvaRexTags.JouleMetroCuadrado_1340;
        /// <summary>
        /// TablaInternacionalItCaloriasPorSegundoCentimetroCuadradoKelvin is among the longest
        /// names here; it differs from TablaInternacionalItCaloriasPorSegundoCentimetroKelvin_1342
        /// only by Cuadrado, so the two are easy to swap at a call site.
        /// </summary>
        public static EvvaRexTags TablaInternacionalItCaloriasPorSegundoCentimetroCuadradoKelvin = EvvaRexTags.TablaInternacionalItCaloriasPorSegundoCentimetroCuadradoKelvin_1341;
        public static EvvaRexTags TablaInternacionalItCaloriasPorSegundoCentimetroKelvin = EvvaRexTags.TablaInternacionalItCaloriasPorSegundoCentimetroKelvin_1342;
        public static EvvaRexTags TablaInternacionalItCaloria = EvvaRexTags.TablaInternacionalItCaloria_1343;
        public static EvvaRexTags Sandwich = EvvaRexTags.Sandwich_1344;
        public static EvvaRexTags PulgadaALaCuartaPotencia = EvvaRexTags.PulgadaALaCuartaPotencia_1345;
        public static EvvaRexTags DolarPorHora = EvvaRexTags.DolarPorHora_1346;
        public static EvvaRexTags Casete = EvvaRexTags.Casete_1347;
        public static EvvaRexTags Redondo = EvvaRexTags.Redondo_1348;
        public static EvvaRexTags Bloquear = EvvaRexTags.Bloquear_1349;
        public static EvvaRexTags Libro = EvvaRexTags.Libro_1350;
        /// <summary>
        /// WeberPorMilimetro_1353 follows Libro_1350, a step of three, so again the suffix cannot
        /// be used to count positions in this list.
        /// </summary>
        public static EvvaRexTags WeberPorMilimetro = EvvaRexTags.WeberPorMilimetro_1353;
        public static EvvaRexTags RontgenPorSegundo = EvvaRexTags.RontgenPorSegundo_1354;
        public static EvvaRexTags WeberPorMetro = EvvaRexTags.WeberPorMetro_1355;
        public static EvvaRexTags VatiosPorMetroCuadradoEsterlino = EvvaRexTags.VatiosPorMetroCuadradoEsterlino_1356;
        public static EvvaRexTags VatiosPorSteradian = EvvaRexTags.VatiosPorSteradian_1357;
        public static EvvaRexTags VatiosPorMetroCuadradoDeKelvinALaCuartaPotencia = EvvaRexTags.VatiosPorMetroCuadradoDeKelvinALaCuartaPotencia_1358;
        public static EvvaRexTags VatiosPorMetroCuadradoKelvin = EvvaRexTags.VatiosPorMetroCuadradoKelvin_1359;
        public static EvvaRexTags VatiosPorMetroCuadrado = EvvaRexTags.VatiosPorMetroCuadrado_1360;
        public static EvvaRexTags VatiosPorMetroKelvin = EvvaRexTags.VatiosPorMetroKelvin_1361;
        public static EvvaRexTags VatiosPorKelvin = EvvaRexTags.VatiosPorKelvin_1362;
        public static EvvaRexTags VoltiosPorMilimetro = EvvaRexTags.VoltiosPorMilimetro_1363;
        public static EvvaRexTags VoltiosPorMetro = EvvaRexTags.VoltiosPorMetro_1364;
        public static EvvaRexTags KilogramoPorCentimetroCuadrado = EvvaRexTags.KilogramoPorCentimetroCuadrado_1365;
        public static EvvaRexTags MilivoltiosPorKelvin = EvvaRexTags.MilivoltiosPorKelvin_1366;
        public static EvvaRexTags VoltioPorKelvin = EvvaRexTags.VoltioPorKelvin_1367;
        public static EvvaRexTags VoltioPorCentimetro = EvvaRexTags.VoltioPorCentimetro_1368;
        /// <summary>
        /// Voltio_Amperio_1369 keeps its underscore; VoltioAmperioPorKilogramo_863 and
        /// VoltioAmperioPorLibra_1793 have none between the same words, so a search must try both
        /// forms.
        /// </summary>
        public static EvvaRexTags Voltio_Amperio = EvvaRexTags.Voltio_Amperio_1369;
        public static EvvaRexTags VoltiosAlCuadradoPorKelvinAlCuadrado = EvvaRexTags.VoltiosAlCuadradoPorKelvinAlCuadrado_1370;
        /// <summary>
        /// Var_1371 and Kilovar_1122 share an ending; a search for "Var" also hits every Vatio,
        /// VatiosPor and Kilovatio field.
        /// </summary>
        public static EvvaRexTags Var = EvvaRexTags.Var_1371;
        public static EvvaRexTags UnidadDeMasaAtomicaUnificada = EvvaRexTags.UnidadDeMasaAtomicaUnificada_1372;
        public static EvvaRexTags AnoTropical = EvvaRexTags.AnoTropical_1373;
        public static EvvaRexTags ToneladaPorMetroCubico = EvvaRexTags.ToneladaPorMetroCubico_1374;
        public static EvvaRexTags MilLitros = EvvaRexTags.MilLitros_1375;
        public static EvvaRexTags CaloriasTermoquimicasPorSegundoCentimetroCuadradoKelvin = EvvaRexTags.CaloriasTermoquimicasPorSegundoCentimetroCuadradoKelvin_1376;
        public static EvvaRexTags CaloriasTermoquimicasPorSegundoCentimetroKelvin = EvvaRexTags.CaloriasTermoquimicasPorSegundoCentimetroKelvin_1377;
        public static EvvaRexTags CaloriaTermoquimicaPorGramoKelvin = EvvaRexTags.CaloriaTermoquimicaPorGramoKelvin_1378;
        /// <summary>
        /// CaloriaTermoquimica_1379, Caloria_958, TablaInternacionalItCaloria_1343 and
        /// _15CaloriasC_1772 are four separate members; == Caloria is true for none of the other
        /// three.
        /// </summary>
        public static EvvaRexTags CaloriaTermoquimica = EvvaRexTags.CaloriaTermoquimica_1379;
        public static EvvaRexTags Texas = EvvaRexTags.Texas_1380;
        public static EvvaRexTags Tesla = EvvaRexTags.Tesla_1381;
        public static EvvaRexTags HoraDeTeravatio = EvvaRexTags.HoraDeTeravatio_1382;
        public static EvvaRexTags Teravatio = EvvaRexTags.Teravatio_1383;
        public static EvvaRexTags Terajulio = EvvaRexTags.Terajulio_1384;
        public static EvvaRexTags Terahercios = EvvaRexTags.Terahercios_1385;
        public static EvvaRexTags Sifon = EvvaRexTags.Sifon_1386;
        public static EvvaRexTags Esteradiano = EvvaRexTags.Esteradiano_1387;
        public static EvvaRexTags MetroCuadradoPorVoltioSegundo = EvvaRexTags.MetroCuadradoPorVoltioSegundo_1388;
        public static EvvaRexTags MetroCuadradoPorJuliosEsteradianos = EvvaRexTags.MetroCuadradoPorJuliosEsteradianos_1389;
        public static EvvaRexTags MetroCuadradoPorEsterilizador = EvvaRexTags.MetroCuadradoPorEsterilizador_1390;
        public static EvvaRexTags PlumaGramoProteina = EvvaRexTags.PlumaGramoProteina_1391;
        public static EvvaRexTags MetroCuadradoPorMol = EvvaRexTags.MetroCuadradoPorMol_1392;
        public static EvvaRexTags MetroCuadradoPorKilogramo = EvvaRexTags.MetroCuadradoPorKilogramo_1393;
        public static EvvaRexTags MetroCuadradoPorJulio = EvvaRexTags.MetroCuadradoPorJulio_1394;
        /// <summary>
        /// SegundoReciprocoPorMetrosCuadradosEsteradianos_1395 uses plural Metros while
        /// SegundoReciprocoPorMetroCuadrado_1441 uses the singular, so the two do not share a
        /// search prefix beyond "SegundoReciprocoPorMetro".
        /// </summary>
        public static EvvaRexTags SegundoReciprocoPorMetrosCuadradosEsteradianos = EvvaRexTags.SegundoReciprocoPorMetrosCuadradosEsteradianos_1395;
        public static EvvaRexTags KelvinMetroCuadradoPorVatio = EvvaRexTags.KelvinMetroCuadradoPorVatio_1396;
        public static EvvaRexTags MetroKelvin = EvvaRexTags.MetroKelvin_1397;
        public static EvvaRexTags CentimetroCuadradoPorErgEsterlina = EvvaRexTags.CentimetroCuadradoPorErgEsterlina_1398;
        public static EvvaRexTags CentimetroCuadradoPorErgio = EvvaRexTags.CentimetroCuadradoPorErgio_1399;
        public static EvvaRexTags Sone = EvvaRexTags.Sone_1400;
        public static EvvaRexTags MilYardasLineales = EvvaRexTags.MilYardasLineales_1401;
        public static EvvaRexTags Sievert = EvvaRexTags.Sievert_1402;
        public static EvvaRexTags SiemensMetroCuadradoPorMol = EvvaRexTags.SiemensMetroCuadradoPorMol_1403;
        public static EvvaRexTags SiemensPorMetro = EvvaRexTags.SiemensPorMetro_1404;
        public static EvvaRexTags SegundoReciprocoPorEsteradiano = EvvaRexTags.SegundoReciprocoPorEsteradiano_1405;
        public static EvvaRexTags Combo = EvvaRexTags.Combo_1406;
        public static EvvaRexTags Cilindro = EvvaRexTags.Cilindro_1407;
        public static EvvaRexTags CienPesosReinoUnido = EvvaRexTags.CienPesosReinoUnido_1408;
        public static EvvaRexTags CienLibrasQuintalesCienPesosUs = EvvaRexTags.CienLibrasQuintalesCienPesosUs_1409;
        public static EvvaRexTags Cubrir = EvvaRexTags.Cubrir_1410;
        public static EvvaRexTags Curie = EvvaRexTags.Curie_1411;
        public static EvvaRexTags Vaso = EvvaRexTags.Vaso_1412;
        public static EvvaRexTags QuilateMetrico = EvvaRexTags.QuilateMetrico_1413;
        public static EvvaRexTags CajaDeCarton = EvvaRexTags.CajaDeCarton_1414;
        /// <summary>
        /// Caso_1415 and Caja_1416 are adjacent and differ by two letters; CajaDeCarton_1414 and
        /// CajaBase_1559 are separate again.
        /// </summary>
        public static EvvaRexTags Caso = EvvaRexTags.Caso_1415;
        public static EvvaRexTags Caja = EvvaRexTags.Caja_1416;
        public static EvvaRexTags Cartucho = EvvaRexTags.Cartucho_1417;
        /// <summary>
        /// Culombio_1418 uses one spelling, while Coulomb fields such as CoulombPorKilogramo,
        /// Millicoulomb and Kilocoulomb use another, and MedidorDeCulombio matches this one; a
        /// search must try both.
        /// </summary>
        public static EvvaRexTags Culombio = EvvaRexTags.Culombio_1418;
        public static EvvaRexTags Surtido = EvvaRexTags.Surtido_1419;
        public static EvvaRexTags Garrafon = EvvaRexTags.Garrafon_1420;
        public static EvvaRexTags CentalReinoUnido = EvvaRexTags.CentalReinoUnido_1421;
        public static EvvaRexTags PaqueteDeCien = EvvaRexTags.PaqueteDeCien_1422;
        public static EvvaRexTags Centimetro = EvvaRexTags.Centimetro_1423;
        public static EvvaRexTags CentimetroCubico = EvvaRexTags.CentimetroCubico_1424;
        public static EvvaRexTags CentimetroCuadrado = EvvaRexTags.CentimetroCuadrado_1425;
        public static EvvaRexTags Centilitro = EvvaRexTags.Centilitro_1426;
        public static EvvaRexTags CientosDeLicencia = EvvaRexTags.CientosDeLicencia_1427;
        public static EvvaRexTags Bobina = EvvaRexTags.Bobina_1428;
        public static EvvaRexTags CoulombPorKilogramo = EvvaRexTags.CoulombPorKilogramo_1429;
        public static EvvaRexTags Conector = EvvaRexTags.Conector_1430;
        public static EvvaRexTags Cono = EvvaRexTags.Cono_1431;
        public static EvvaRexTags Envase = EvvaRexTags.Envase_1432;
        public static EvvaRexTags Centigramo = EvvaRexTags.Centigramo_1433;
        public static EvvaRexTags Tarjeta = EvvaRexTags.Tarjeta_1434;
        /// <summary>
        /// Cien_1435 is the bare field; == Cien is false for every CienX field such as CienPies or
        /// CienCajas.
        /// </summary>
        public static EvvaRexTags Cien = EvvaRexTags.Cien_1435;
        public static EvvaRexTags GradoCelsius = EvvaRexTags.GradoCelsius_1436;
        public static EvvaRexTags CadaUnoPorMes = EvvaRexTags.CadaUnoPorMes_1437;
        public static EvvaRexTags Candela = EvvaRexTags.Candela_1438;
        public static EvvaRexTags CapacidadDeCargaEnToneladasMetricas = EvvaRexTags.CapacidadDeCargaEnToneladasMetricas_1439;
        public static EvvaRexTags SegundoReciprocoPorMetroCuadrado = EvvaRexTags.SegundoReciprocoPorMetroCuadrado_1441;
        public static EvvaRexTags SegundoReciprocoPorMetroCubico = EvvaRexTags.SegundoReciprocoPorMetroCubico_1442;
        public static EvvaRexTags SegundoReciproco = EvvaRexTags.SegundoReciproco_1443;
        public static EvvaRexTags PascalReciprocoOPascalALaPotenciaMenosUno = EvvaRexTags.PascalReciprocoOPascalALaPotenciaMenosUno_1444;
        public static EvvaRexTags MoleReciproco = EvvaRexTags.MoleReciproco_1445;
        public static EvvaRexTags MinutoReciproco = EvvaRexTags.MinutoReciproco_1446;
        public static EvvaRexTags MetroCuadradoReciproco = EvvaRexTags.MetroCuadradoReciproco_1447;
        public static EvvaRexTags MedidorReciproco = EvvaRexTags.MedidorReciproco_1448;
        public static EvvaRexTags KelvinReciprocoOKelvinAlPoderMenosUno = EvvaRexTags.KelvinReciprocoOKelvinAlPoderMenosUno_1449;
        public static EvvaRexTags JouleReciprocoPorMetroCubico = EvvaRexTags.JouleReciprocoPorMetroCubico_1450;
        public static EvvaRexTags GrupoDeBobina = EvvaRexTags.GrupoDeBobina_1451;
        public static EvvaRexTags HenryReciproco = EvvaRexTags.HenryReciproco_1452;
        public static EvvaRexTags VoltiosDeElectronesReciprocosPorMetroCubico = EvvaRexTags.VoltiosDeElectronesReciprocosPorMetroCubico_1453;
        public static EvvaRexTags MetroCubicoReciprocoPorSegundo = EvvaRexTags.MetroCubicoReciprocoPorSegundo_1454;
        public static EvvaRexTags MetroCubicoReciproco = EvvaRexTags.MetroCubicoReciproco_1455;
        /// <summary>
        /// AENgstrReciprocoM_1456 and ArNgstrom_1770 keep their spellings as written; references
        /// must match them letter for letter, including the capitals.
        /// </summary>
        public static EvvaRexTags AENgstrReciprocoM = EvvaRexTags.AENgstrReciprocoM_1456;
        public static EvvaRexTags RadianPorMetro = EvvaRexTags.RadianPorMetro_1457;
        public static EvvaRexTags MedidorDeRadianesAlCuadradoPorKilogramo = EvvaRexTags.MedidorDeRadianesAlCuadradoPorKilogramo_1458;
        public static EvvaRexTags MedidorDeRadianesAlCuadradoPorMol = EvvaRexTags.MedidorDeRadianesAlCuadradoPorMol_1459;
        /// <summary>
        /// Radian_1460 and Rad_1461 are adjacent and distinct; RadianPorMetro, RadianesPorSegundo,
        /// Miliradian and Microradiano vary the stem again.
        /// </summary>
        public static EvvaRexTags Radian = EvvaRexTags.Radian_1460;
        public static EvvaRexTags Rad = EvvaRexTags.Rad_1461;
        public static EvvaRexTags MillicoulombPorKilogramo = EvvaRexTags.MillicoulombPorKilogramo_1462;
        public static EvvaRexTags FuerzaDeLibra = EvvaRexTags.FuerzaDeLibra_1463;
        public static EvvaRexTags MedidorDeLibras = EvvaRexTags.MedidorDeLibras_1464;
        public static EvvaRexTags PicowattPorMetroCuadrado = EvvaRexTags.PicowattPorMetroCuadrado_1465;
        public static EvvaRexTags Picowatt = EvvaRexTags.Picowatt_1466;
        public static EvvaRexTags Picohenry = EvvaRexTags.Picohenry_1467;
        public static EvvaRexTags PicofaradPorMetro = EvvaRexTags.PicofaradPorMetro_1468;
        public static EvvaRexTags Picocoulomb = EvvaRexTags.Picocoulomb_1469;
        public static EvvaRexTags Picoampere = EvvaRexTags.Picoampere_1470;
        public static EvvaRexTags Centipoise = EvvaRexTags.Centipoise_1471;
        public static EvvaRexTags Telefono = EvvaRexTags.Telefono_1472;
        public static EvvaRexTags Petajoule = EvvaRexTags.Petajoule_1473;
        public static EvvaRexTags SegundoPascalPorMetro = EvvaRexTags.SegundoPascalPorMetro_1474;
        public static EvvaRexTags SegundoPascalPorMetroCubico = EvvaRexTags.SegundoPascalPorMetroCubico_1475;
        public static EvvaRexTags SegundoPascal = EvvaRexTags.SegundoPascal_1476;
        public static EvvaRexTags PascalPorKelvin = EvvaRexTags.PascalPorKelvin_1477;
        public static EvvaRexTags Parsec = EvvaRexTags.Parsec_1478;
        /// <summary>
        /// Uno_1479 and Unidad_251 are separate members; a comparison with one is false for the
        /// other.
        /// </summary>
        public static EvvaRexTags Uno = EvvaRexTags.Uno_1479;
        public static EvvaRexTags OhmMetro = EvvaRexTags.OhmMetro_1480;
        public static EvvaRexTags OhmCentimetro = EvvaRexTags.OhmCentimetro_1481;
        public static EvvaRexTags Celula = EvvaRexTags.Celula_1482;
        public static EvvaRexTags Octava = EvvaRexTags.Octava_1483;
        public static EvvaRexTags NewtonSegundoPorMetro = EvvaRexTags.NewtonSegundoPorMetro_1484;
        public static EvvaRexTags NewtonSegundo = EvvaRexTags.NewtonSegundo_1485;
        public static EvvaRexTags NewtonPorMilimetroCuadrado = EvvaRexTags.NewtonPorMilimetroCuadrado_1486;
        public static EvvaRexTags NewtonPorMetroCuadrado = EvvaRexTags.NewtonPorMetroCuadrado_1487;
        public static EvvaRexTags NewtonMetroCuadradoKilogramoCuadrado = EvvaRexTags.NewtonMetroCuadradoKilogramoCuadrado_1488;
        public static EvvaRexTags MetroDeNewtonSegundo = EvvaRexTags.MetroDeNewtonSegundo_1489;
        public static EvvaRexTags Picometro = EvvaRexTags.Picometro_1490;
        public static EvvaRexTags NeperPorSegundo = EvvaRexTags.NeperPorSegundo_1491;
        public static EvvaRexTags Neper = EvvaRexTags.Neper_1492;
        public static EvvaRexTags Costo = EvvaRexTags.Costo_1493;
        public static EvvaRexTags Nanovatio = EvvaRexTags.Nanovatio_1494;
        public static EvvaRexTags Nanotesla = EvvaRexTags.Nanotesla_1495;
        public static EvvaRexTags Nanosegundo = EvvaRexTags.Nanosegundo_1496;
        public static EvvaRexTags MedidorDeNanoohm = EvvaRexTags.MedidorDeNanoohm_1497;
        public static EvvaRexTags Nanometro = EvvaRexTags.Nanometro_1498;
        public static EvvaRexTags NanohenryPorMetro = EvvaRexTags.NanohenryPorMetro_1499;
        public static EvvaRexTags Nanohenry = EvvaRexTags.Nanohenry_1500;
        public static EvvaRexTags NanofaradPorMetro = EvvaRexTags.NanofaradPorMetro_1501;
        public static EvvaRexTags Nanofarad = EvvaRexTags.Nanofarad_1502;
        public static EvvaRexTags Nanocoulomb = EvvaRexTags.Nanocoulomb_1503;
        public static EvvaRexTags PartidoDeCarga = EvvaRexTags.PartidoDeCarga_1504;
        public static EvvaRexTags Nanoampere = EvvaRexTags.Nanoampere_1505;
        public static EvvaRexTags MolPorLitro = EvvaRexTags.MolPorLitro_1506;
        public static EvvaRexTags MolPorMetroCubico = EvvaRexTags.MolPorMetroCubico_1507;
        public static EvvaRexTags MolPorDecimetroCubico = EvvaRexTags.MolPorDecimetroCubico_1508;
        public static EvvaRexTags Topo = EvvaRexTags.Topo_1509;
        public static EvvaRexTags Milliweber = EvvaRexTags.Milliweber_1510;
        public static EvvaRexTags MilivatiosPorMetroCuadrado = EvvaRexTags.MilivatiosPorMetroCuadrado_1511;
        public static EvvaRexTags Milivatios = EvvaRexTags.Milivatios_1512;
        public static EvvaRexTags MilivoltiosPorMetro = EvvaRexTags.MilivoltiosPorMetro_1513;
        public static EvvaRexTags MicrovoltiosPorMetro = EvvaRexTags.MicrovoltiosPorMetro_1514;
        public static EvvaRexTags Millitesla = EvvaRexTags.Millitesla_1515;
        public static EvvaRexTags Milisievert = EvvaRexTags.Milisievert_1516;
        public static EvvaRexTags Milisiemens = EvvaRexTags.Milisiemens_1517;
        /// <summary>
        /// Milisegundo_1518 uses the one-l Mili spelling, like Milisievert and Milisiemens nearby,
        /// while Millitesla, Milliweber and Millinewton use two.
        /// </summary>
        public static EvvaRexTags Milisegundo = EvvaRexTags.Milisegundo_1518;
        public static EvvaRexTags Miliradian = EvvaRexTags.Miliradian_1519;
        public static EvvaRexTags SegundoMilipascal = EvvaRexTags.SegundoMilipascal_1520;
        public static EvvaRexTags MedidorDeMiliohm = EvvaRexTags.MedidorDeMiliohm_1521;
        public static EvvaRexTags MillinewtonPorMetro = EvvaRexTags.MillinewtonPorMetro_1522;
        public static EvvaRexTags Millinewton = EvvaRexTags.Millinewton_1523;
        public static EvvaRexTags Carset = EvvaRexTags.Carset_1524;
        public static EvvaRexTags MolPorKilogramo = EvvaRexTags.MolPorKilogramo_1525;
        public static EvvaRexTags Milimol = EvvaRexTags.Milimol_1526;
        public static EvvaRexTags MilimetroCuadradoPorSegundo = EvvaRexTags.MilimetroCuadradoPorSegundo_1527;
        public static EvvaRexTags MilimetroPorSegundo = EvvaRexTags.MilimetroPorSegundo_1528;
        public static EvvaRexTags Milijoule = EvvaRexTags.Milijoule_1529;
        public static EvvaRexTags Milihenry = EvvaRexTags.Milihenry_1530;
        public static EvvaRexTags Miligray = EvvaRexTags.Miligray_1531;
        public static EvvaRexTags MiligramoPorMetro = EvvaRexTags.MiligramoPorMetro_1532;
        public static EvvaRexTags Miligal = EvvaRexTags.Miligal_1533;
        public static EvvaRexTags Millifarad = EvvaRexTags.Millifarad_1534;
        public static EvvaRexTags ProductoCompuestoLibraPesoTotal = EvvaRexTags.ProductoCompuestoLibraPesoTotal_1535;
        public static EvvaRexTags Llamada = EvvaRexTags.Llamada_1536;
        public static EvvaRexTags MillonesDeBtus = EvvaRexTags.MillonesDeBtus_1537;
        public static EvvaRexTags PesoBase = EvvaRexTags.PesoBase_1539;
        public static EvvaRexTags BushelReinoUnido = EvvaRexTags.BushelReinoUnido_1540;
        public static EvvaRexTags BushelEeUu = EvvaRexTags.BushelEeUu_1541;
        public static EvvaRexTags UnidadTermicaBritanica = EvvaRexTags.UnidadTermicaBritanica_1542;
        public static EvvaRexTags Tornillo = EvvaRexTags.Tornillo_1543;
        /// <summary>
        /// Bar_1544 is a short stem: a search for "Bar" also hits Barra, Barril, Barcaza and
        /// Barrilete, so only the whole identifier finds it reliably.
        /// </summary>
        public static EvvaRexTags Bar = EvvaRexTags.Bar_1544;
        public static EvvaRexTags Becquerel = EvvaRexTags.Becquerel_1545;
        public static EvvaRexTags CienPiesDeTabla = EvvaRexTags.CienPiesDeTabla_1546;
        public static EvvaRexTags Botella = EvvaRexTags.Botella_1547;
        public static EvvaRexTags BarrilEeUuPetroleoEtc = EvvaRexTags.BarrilEeUuPetroleoEtc_1548;
        public static EvvaRexTags BarrilSeco = EvvaRexTags.BarrilSeco_1549;
        public static EvvaRexTags Bala = EvvaRexTags.Bala_1550;
        public static EvvaRexTags Cesta = EvvaRexTags.Cesta_1551;
        public static EvvaRexTags Cangilon = EvvaRexTags.Cangilon_1552;
        public static EvvaRexTags TrillonDeDolares = EvvaRexTags.TrillonDeDolares_1553;
        public static EvvaRexTags PotenciaAlFreno = EvvaRexTags.PotenciaAlFreno_1554;
        public static EvvaRexTags Cepillo = EvvaRexTags.Cepillo_1555;
        public static EvvaRexTags Bolso = EvvaRexTags.Bolso_1556;
        public static EvvaRexTags PieDeTabla = EvvaRexTags.PieDeTabla_1557;
        public static EvvaRexTags Tablero = EvvaRexTags.Tablero_1558;
        public static EvvaRexTags CajaBase = EvvaRexTags.CajaBase_1559;
        public static EvvaRexTags Microsiemens = EvvaRexTags.Microsiemens_1561;
        public static EvvaRexTags Microsegundo = EvvaRexTags.Microsegundo_1562;
        public static EvvaRexTags Microradiano = EvvaRexTags.Microradiano_1563;
        public static EvvaRexTags Micropascal = EvvaRexTags.Micropascal_1564;
        public static EvvaRexTags MedidorDeMicroohmios = EvvaRexTags.MedidorDeMicroohmios_1565;
        public static EvvaRexTags Microohm = EvvaRexTags.Microohm_1566;
        public static EvvaRexTags MedidorDeMicronewton = EvvaRexTags.MedidorDeMicronewton_1567;
        public static EvvaRexTags Micronewton = EvvaRexTags.Micronewton_1568;
        public static EvvaRexTags MicrohenryPorMetro = EvvaRexTags.MicrohenryPorMetro_1569;
        public static EvvaRexTags Microhenry = EvvaRexTags.Microhenry_1570;
        public static EvvaRexTags Batt = EvvaRexTags.Batt_1571;
        public static EvvaRexTags MicrofaradaPorMetro = EvvaRexTags.MicrofaradaPorMetro_1572;
        public static EvvaRexTags MicrocoulombPorMetroCuadrado = EvvaRexTags.MicrocoulombPorMetroCuadrado_1573;
        public static EvvaRexTags MicrocoulombPorMetroCubico = EvvaRexTags.MicrocoulombPorMetroCubico_1574;
        public static EvvaRexTags Microcoulomb = EvvaRexTags.Microcoulomb_1575;
        public static EvvaRexTags Microbar = EvvaRexTags.Microbar_1576;
        public static EvvaRexTags Microamperios = EvvaRexTags.Microamperios_1577;
        public static EvvaRexTags MetroALaCuartaPotencia = EvvaRexTags.MetroALaCuartaPotencia_1578;
        public static EvvaRexTags MetroReciprocoCuadradoReciprocoSegundo = EvvaRexTags.MetroReciprocoCuadradoReciprocoSegundo_1579;
        public static EvvaRexTags JuliosPorMetroCubico = EvvaRexTags.JuliosPorMetroCubico_1580;
        public static EvvaRexTags MegavoltPorMetro = EvvaRexTags.MegavoltPorMetro_1581;
        public static EvvaRexTags Megavoltio = EvvaRexTags.Megavoltio_1582;
        public static EvvaRexTags MegasiemensPorMetro = EvvaRexTags.MegasiemensPorMetro_1583;
        /// <summary>
        /// MetroMegaohm_1584 puts Metro first, while MedidorDeMeganewton_1586 uses Medidor; these
        /// two naming patterns appear side by side, so a search by one pattern misses the other.
        /// </summary>
        public static EvvaRexTags MetroMegaohm = EvvaRexTags.MetroMegaohm_1584;
        public static EvvaRexTags Megaohm = EvvaRexTags.Megaohm_1585;
        public static EvvaRexTags MedidorDeMeganewton = EvvaRexTags.MedidorDeMeganewton_1586;
        public static EvvaRexTags Meganewton = EvvaRexTags.Meganewton_1587;
        public static EvvaRexTags MegagramoPorMetroCubico = EvvaRexTags.MegagramoPorMetroCubico_1588;
        public static EvvaRexTags Megaelectronvolt = EvvaRexTags.Megaelectronvolt_1589;
        public static EvvaRexTags MegacoulombPorMetroCuadrado = EvvaRexTags.MegacoulombPorMetroCuadrado_1590;
        public static EvvaRexTags Ciclo = EvvaRexTags.Ciclo_1591;
        public static EvvaRexTags MegacoulombPorMetroCubico = EvvaRexTags.MegacoulombPorMetroCubico_1592;
        public static EvvaRexTags MegabecquerelPorKilogramo = EvvaRexTags.MegabecquerelPorKilogramo_1593;
        public static EvvaRexTags MegaamperiosPorMetroCuadrado = EvvaRexTags.MegaamperiosPorMetroCuadrado_1594;
        public static EvvaRexTags Maxwell = EvvaRexTags.Maxwell_1595;
        public static EvvaRexTags LuxSegundo = EvvaRexTags.LuxSegundo_1596;
        public static EvvaRexTags HoraDeLux = EvvaRexTags.HoraDeLux_1597;
        public static EvvaRexTags LumenSegundo = EvvaRexTags.LumenSegundo_1598;
        public static EvvaRexTags LumenPorVatio = EvvaRexTags.LumenPorVatio_1599;
        public static EvvaRexTags LumenPorMetroCuadrado = EvvaRexTags.LumenPorMetroCuadrado_1600;
        public static EvvaRexTags Bollo = EvvaRexTags.Bollo_1601;
        public static EvvaRexTags HoraLumen = EvvaRexTags.HoraLumen_1602;
        public static EvvaRexTags LitroPorMol = EvvaRexTags.LitroPorMol_1603;
        public static EvvaRexTags AnoLuz = EvvaRexTags.AnoLuz_1604;
        /// <summary>
        /// KiloveberPorMetro_1605 spells the stem with a v, while Weber_852, WeberPorMetro and
        /// Milliweber use W; a search for "Weber" misses it.
        /// </summary>
        public static EvvaRexTags KiloveberPorMetro = EvvaRexTags.KiloveberPorMetro_1605;
        public static EvvaRexTags KilovoltiosPorMetro = EvvaRexTags.KilovoltiosPorMetro_1606;
        public static EvvaRexTags KilosiemensPorMetro = EvvaRexTags.KilosiemensPorMetro_1607;
        public static EvvaRexTags Kilosiemens = EvvaRexTags.Kilosiemens_1608;
        public static EvvaRexTags Kilosegundo = EvvaRexTags.Kilosegundo_1609;
        public static EvvaRexTags Kilopond = EvvaRexTags.Kilopond_1610;
        public static EvvaRexTags MedidorDeKiloohm = EvvaRexTags.MedidorDeKiloohm_1611;
        public static EvvaRexTags Palanquilla = EvvaRexTags.Palanquilla_1612;
        public static EvvaRexTags Kiloohm = EvvaRexTags.Kiloohm_1613;
        public static EvvaRexTags MedidorDeKilonewton = EvvaRexTags.MedidorDeKilonewton_1614;
        public static EvvaRexTags Kilonewton = EvvaRexTags.Kilonewton_1615;
        public static EvvaRexTags KilomolPorMetroCubico = EvvaRexTags.KilomolPorMetroCubico_1616;
        public static EvvaRexTags Kilomol = EvvaRexTags.Kilomol_1617;
        public static EvvaRexTags KilojoulePorMol = EvvaRexTags.KilojoulePorMol_1618;
        public static EvvaRexTags KilojoulePorKilogramoKelvin = EvvaRexTags.KilojoulePorKilogramoKelvin_1619;
        public static EvvaRexTags KilojoulePorKilogramo = EvvaRexTags.KilojoulePorKilogramo_1620;
        /// <summary>
        /// KilojoulePerKelvin_1621 uses Per where its neighbours use Por (KilojoulePorMol,
        /// KilojoulePorKilogramo), so a search for "KilojoulePor" skips this field.
        /// </summary>
        public static EvvaRexTags KilojoulePerKelvin = EvvaRexTags.KilojoulePerKelvin_1621;
        public static EvvaRexTags KilogramoDeFuerzaPorMetroCuadrado = EvvaRexTags.KilogramoDeFuerzaPorMetroCuadrado_1622;
        public static EvvaRexTags BarrilImperial = EvvaRexTags.BarrilImperial_1623;
        public static EvvaRexTags MetroDeFuerzaDeKilogramoPorSegundo = EvvaRexTags.MetroDeFuerzaDeKilogramoPorSegundo_1624;
        public static EvvaRexTags MetroDeFuerzaDeKilogramo = EvvaRexTags.MetroDeFuerzaDeKilogramo_1625;
        public static EvvaRexTags KilogramoDeFuerza = EvvaRexTags.KilogramoDeFuerza_1626;
        public static EvvaRexTags CaloriaTermoquimicaPorGramo = EvvaRexTags.CaloriaTermoquimicaPorGramo_1627;
        public static EvvaRexTags KilogramoPorLitro = EvvaRexTags.KilogramoPorLitro_1628;
        public static EvvaRexTags KilogramoPorDecimetroCubico = EvvaRexTags.KilogramoPorDecimetroCubico_1629;
        public static EvvaRexTags KilogramoMetroCuadradoPorSegundo = EvvaRexTags.KilogramoMetroCuadradoPorSegundo_1630;
        public static EvvaRexTags KilogramoMetroCuadrado = EvvaRexTags.KilogramoMetroCuadrado_1631;
        public static EvvaRexTags KilogramoMetroPorSegundo = EvvaRexTags.KilogramoMetroPorSegundo_1632;
        public static EvvaRexTags LibraDeBateo = EvvaRexTags.LibraDeBateo_1633;
        public static EvvaRexTags Kiloelectronvolt = EvvaRexTags.Kiloelectronvolt_1634;
        public static EvvaRexTags KilocoulombPorMetroCuadrado = EvvaRexTags.KilocoulombPorMetroCuadrado_1635;
        public static EvvaRexTags KilocoulombPorMetroCubico = EvvaRexTags.KilocoulombPorMetroCubico_1636;
        public static EvvaRexTags Kilocoulomb = EvvaRexTags.Kilocoulomb_1637;
        public static EvvaRexTags KilobecquerelPorKilogramo = EvvaRexTags.KilobecquerelPorKilogramo_1638;
        public static EvvaRexTags KiloamperePorMetro = EvvaRexTags.KiloamperePorMetro_1639;
        public static EvvaRexTags KiloamperePorMetroCuadrado = EvvaRexTags.KiloamperePorMetroCuadrado_1640;
        public static EvvaRexTags Kiloampere = EvvaRexTags.Kiloampere_1641;
        public static EvvaRexTags KelvinPorVatio = EvvaRexTags.KelvinPorVatio_1642;
        public static EvvaRexTags JouleMetroCuadradoPorKilogramo = EvvaRexTags.JouleMetroCuadradoPorKilogramo_1643;
        public static EvvaRexTags Litera = EvvaRexTags.Litera_1644;
        public static EvvaRexTags JouleSegundo = EvvaRexTags.JouleSegundo_1645;
        public static EvvaRexTags JuliosPorMolKelvin = EvvaRexTags.JuliosPorMolKelvin_1646;
        public static EvvaRexTags JuliosPorMol = EvvaRexTags.JuliosPorMol_1647;
        public static EvvaRexTags JuliosPorMetroALaCuartaPotencia = EvvaRexTags.JuliosPorMetroALaCuartaPotencia_1648;
        public static EvvaRexTags JuliosPorMetroCuadrado = EvvaRexTags.JuliosPorMetroCuadrado_1649;
        public static EvvaRexTags JuliosPorMetro = EvvaRexTags.JuliosPorMetro_1650;
        public static EvvaRexTags JuliosPorKilogramoKelvin = EvvaRexTags.JuliosPorKilogramoKelvin_1651;
        public static EvvaRexTags BarrilUsPorDia = EvvaRexTags.BarrilUsPorDia_1652;
        /// <summary>
        /// BtuPorPieCubico_1653 uses Btu, while UnidadTermicaBritanicaPorLibra_1654 right after it
        /// spells the words out; MillonesDeBtus uses the plural. A search must try each form.
        /// </summary>
        public static EvvaRexTags BtuPorPieCubico = EvvaRexTags.BtuPorPieCubico_1653;
        public static EvvaRexTags UnidadTermicaBritanicaPorLibra = EvvaRexTags.UnidadTermicaBritanicaPorLibra_1654;
        public static EvvaRexTags VialLlenoDePolvo = EvvaRexTags.VialLlenoDePolvo_1655;
        public static EvvaRexTags Capsula = EvvaRexTags.Capsula_1656;
        public static EvvaRexTags AmbienteTecnico = EvvaRexTags.AmbienteTecnico_1657;
        public static EvvaRexTags AmbienteEstandar = EvvaRexTags.AmbienteEstandar_1658;
        public static EvvaRexTags FuerzaAlcoholicaPorVolumen = EvvaRexTags.FuerzaAlcoholicaPorVolumen_1659;
        public static EvvaRexTags FuerzaAlcoholicaEnMasa = EvvaRexTags.FuerzaAlcoholicaEnMasa_1660;
        public static EvvaRexTags Supositorio = EvvaRexTags.Supositorio_1661;
        public static EvvaRexTags UnidadDeFactorAntihemofilicoAhf = EvvaRexTags.UnidadDeFactorAntihemofilicoAhf_1662;
        public static EvvaRexTags OnzaTroyOOnzaDeBoticarios = EvvaRexTags.OnzaTroyOOnzaDeBoticarios_1663;
        public static EvvaRexTags SoloLibraDeAluminio = EvvaRexTags.SoloLibraDeAluminio_1664;
        /// <summary>
        /// Ano_1665 is the bare form; AnoTropical, AnoLuz, MedioAno6Meses and CuartoDeUnAno are
        /// separate, and == Ano is true only for this field.
        /// </summary>
        public static EvvaRexTags Ano = EvvaRexTags.Ano_1665;
        /// <summary>
        /// Amperio_1666 is the bare form; a search for "Amperio" reaches HoraAmperio,
        /// AmperioPorMetro and the other Amperio compounds, but not Kiloampere, Nanoampere or
        /// Picoampere.
        /// </summary>
        public static EvvaRexTags Amperio = EvvaRexTags.Amperio_1666;
        public static EvvaRexTags HoraAmperio = EvvaRexTags.HoraAmperio_1667;
        public static EvvaRexTags Ampolla = EvvaRexTags.Ampolla_1668;
        /// <summary>
        /// NforDeAcceso_1669 and NforSismica_1801 keep their names exactly as written; only the
        /// trailing number is removed.
        /// </summary>
        public static EvvaRexTags NforDeAcceso = EvvaRexTags.NforDeAcceso_1669;
        public static EvvaRexTags Braza = EvvaRexTags.Braza_1670;
        public static EvvaRexTags Policia = EvvaRexTags.Policia_1671;
        public static EvvaRexTags MinutoPromedioPorLlamada = EvvaRexTags.MinutoPromedioPorLlamada_1672;
        public static EvvaRexTags MinutoAdicional = EvvaRexTags.MinutoAdicional_1673;
        public static EvvaRexTags AmperioPorMetro = EvvaRexTags.AmperioPorMetro_1674;
        /// <summary>
        /// Byte_1675, Kilobyte_1868 and Megabyte_1829 are separate members; nothing here scales one
        /// into another.
        /// </summary>
        public static EvvaRexTags Byte = EvvaRexTags.Byte_1675;
        public static EvvaRexTags Acre = EvvaRexTags.Acre_1676;
        public static EvvaRexTags PaqueteAGranel = EvvaRexTags.PaqueteAGranel_1677;
        public static EvvaRexTags Bola = EvvaRexTags.Bola_1678;
        public static EvvaRexTags HenryPorMetro = EvvaRexTags.HenryPorMetro_1679;
        public static EvvaRexTags Hectopascal = EvvaRexTags.Hectopascal_1680;
        public static EvvaRexTags GrisPorSegundo = EvvaRexTags.GrisPorSegundo_1681;
        public static EvvaRexTags Gris = EvvaRexTags.Gris_1682;
        public static EvvaRexTags GramoPorMol = EvvaRexTags.GramoPorMol_1683;
        public static EvvaRexTags GramoPorMetroCubico = EvvaRexTags.GramoPorMetroCubico_1684;
        public static EvvaRexTags Gon = EvvaRexTags.Gon_1685;
        public static EvvaRexTags Gigavatios = EvvaRexTags.Gigavatios_1686;
        public static EvvaRexTags Tarifa = EvvaRexTags.Tarifa_1687;
        public static EvvaRexTags Gigapascal = EvvaRexTags.Gigapascal_1688;
        public static EvvaRexTags MedidorDeGigaohm = EvvaRexTags.MedidorDeGigaohm_1689;
        public static EvvaRexTags Gigaohm = EvvaRexTags.Gigaohm_1690;
        public static EvvaRexTags Gigahercios = EvvaRexTags.Gigahercios_1691;
        public static EvvaRexTags Gigaelectronvolt = EvvaRexTags.Gigaelectronvolt_1692;
        public static EvvaRexTags GigacoulombPorMetroCubico = EvvaRexTags.GigacoulombPorMetroCubico_1693;
        /// <summary>
        /// UnidadGaussianaCgsDeMagnetizacion uses Gaussiana, while several neighbours use Gaussian;
        /// a search for "UnidadGaussiana" misses those, and UnidadDeDesplazamientoCgsGaussiana puts
        /// the word last.
        /// </summary>
        public static EvvaRexTags UnidadGaussianaCgsDeMagnetizacion = EvvaRexTags.UnidadGaussianaCgsDeMagnetizacion_1694;
        public static EvvaRexTags UnidadGaussianCgsDePotencialElectrico = EvvaRexTags.UnidadGaussianCgsDePotencialElectrico_1695;
        public static EvvaRexTags UnidadGaussianCgsDePolarizacionElectrica = EvvaRexTags.UnidadGaussianCgsDePolarizacionElectrica_1696;
        public static EvvaRexTags UnidadGaussianCgsDeIntensidadDeCampoElectrico = EvvaRexTags.UnidadGaussianCgsDeIntensidadDeCampoElectrico_1697;
        public static EvvaRexTags AmperioSegundo = EvvaRexTags.AmperioSegundo_1698;
        public static EvvaRexTags UnidadGaussianCgsDeCargaElectrica = EvvaRexTags.UnidadGaussianCgsDeCargaElectrica_1699;
        public static EvvaRexTags UnidadGaussianaCgsDeCorrienteElectrica = EvvaRexTags.UnidadGaussianaCgsDeCorrienteElectrica_1700;
        public static EvvaRexTags UnidadDeDesplazamientoCgsGaussiana = EvvaRexTags.UnidadDeDesplazamientoCgsGaussiana_1701;
        public static EvvaRexTags ToneladaDeCarga = EvvaRexTags.ToneladaDeCarga_1703;
        public static EvvaRexTags PieFuerzaDeLaLibraPorSegundo = EvvaRexTags.PieFuerzaDeLaLibraPorSegundo_1704;
        public static EvvaRexTags PiePorSegundoAlCuadrado = EvvaRexTags.PiePorSegundoAlCuadrado_1705;
        public static EvvaRexTags Femtometro = EvvaRexTags.Femtometro_1706;
        public static EvvaRexTags Femtojoule = EvvaRexTags.Femtojoule_1707;
        public static EvvaRexTags AmperioPorMilimetroCuadrado = EvvaRexTags.AmperioPorMilimetroCuadrado_1708;
        public static EvvaRexTags FaradioPorMetro = EvvaRexTags.FaradioPorMetro_1709;
        public static EvvaRexTags Exajulio = EvvaRexTags.Exajulio_1710;
        /// <summary>
        /// ErgimetroCuadradoPorGramo, ErgCentimetroCuadrado and Ergio_1721 use three forms of the
        /// same stem, so "Erg" is the only shared search string.
        /// </summary>
        public static EvvaRexTags ErgimetroCuadradoPorGramo = EvvaRexTags.ErgimetroCuadradoPorGramo_1711;
        public static EvvaRexTags ErgCentimetroCuadrado = EvvaRexTags.ErgCentimetroCuadrado_1712;
        public static EvvaRexTags ErgPorCentimetroCuadradoSegundo = EvvaRexTags.ErgPorCentimetroCuadradoSegundo_1713;
        public static EvvaRexTags ErgPorSegundoCentimetroCuadrado = EvvaRexTags.ErgPorSegundoCentimetroCuadrado_1714;
        public static EvvaRexTags ErgPorSegundo = EvvaRexTags.ErgPorSegundo_1715;
        public static EvvaRexTags ErgPorGramoDeSegundo = EvvaRexTags.ErgPorGramoDeSegundo_1716;
        public static EvvaRexTags ErgPorGramo = EvvaRexTags.ErgPorGramo_1717;
        public static EvvaRexTags ErgPorCentimetroCubico = EvvaRexTags.ErgPorCentimetroCubico_1718;
        public static EvvaRexTags AmperioPorMetroCuadradoKelvinAlCuadrado = EvvaRexTags.AmperioPorMetroCuadradoKelvinAlCuadrado_1719;
        public static EvvaRexTags ErgPorCentimetro = EvvaRexTags.ErgPorCentimetro_1720;
        public static EvvaRexTags Ergio = EvvaRexTags.Ergio_1721;
        public static EvvaRexTags ElectronvoltioDeMetroCuadradoPorKilogramo = EvvaRexTags.ElectronvoltioDeMetroCuadradoPorKilogramo_1722;
        public static EvvaRexTags MetroElectronvoltCuadrado = EvvaRexTags.MetroElectronvoltCuadrado_1723;
        public static EvvaRexTags ElectronvoltioPorMetro = EvvaRexTags.ElectronvoltioPorMetro_1724;
        /// <summary>
        /// Electronvolt_1725 uses Electronvolt, while ElectronvoltioPorMetro uses Electronvoltio
        /// and GraneroPorElectronVoltio splits it with a capital V; searches must try each.
        /// </summary>
        public static EvvaRexTags Electronvolt = EvvaRexTags.Electronvolt_1725;
        public static EvvaRexTags DinaSegundoPorCentimetroAlQuinto = EvvaRexTags.DinaSegundoPorCentimetroAlQuinto_1726;
        public static EvvaRexTags DinaSegundoPorCentimetro = EvvaRexTags.DinaSegundoPorCentimetro_1727;
        public static EvvaRexTags DynSegundoPorCentimetroCubico = EvvaRexTags.DynSegundoPorCentimetroCubico_1728;
        public static EvvaRexTags AmperioMetroCuadrado = EvvaRexTags.AmperioMetroCuadrado_1729;
        public static EvvaRexTags Negador = EvvaRexTags.Negador_1730;
        public static EvvaRexTags GradoRankin = EvvaRexTags.GradoRankin_1731;
        public static EvvaRexTags Decitex = EvvaRexTags.Decitex_1732;
        public static EvvaRexTags Decametro = EvvaRexTags.Decametro_1733;
        public static EvvaRexTags Decalitro = EvvaRexTags.Decalitro_1734;
        public static EvvaRexTags TonelajeDePesoMuerto = EvvaRexTags.TonelajeDePesoMuerto_1735;
        public static EvvaRexTags CuriePorKilogramo = EvvaRexTags.CuriePorKilogramo_1736;
        public static EvvaRexTags AmperioPorMetroCuadrado = EvvaRexTags.AmperioPorMetroCuadrado_1737;
        public static EvvaRexTags MetroCubicoPorMol = EvvaRexTags.MetroCubicoPorMol_1738;
        public static EvvaRexTags AmperioPorCentimetroCuadrado = EvvaRexTags.AmperioPorCentimetroCuadrado_1739;
        public static EvvaRexTags MetroCubicoPorKilogramo = EvvaRexTags.MetroCubicoPorKilogramo_1740;
        public static EvvaRexTags MetroCubicoPorCoulomb = EvvaRexTags.MetroCubicoPorCoulomb_1741;
        public static EvvaRexTags NformaciCubicoPorMol = EvvaRexTags.NformaciCubicoPorMol_1742;
        public static EvvaRexTags CentimetroCubicoPorMol = EvvaRexTags.CentimetroCubicoPorMol_1743;
        public static EvvaRexTags CoulombPorMilimetroCuadrado = EvvaRexTags.CoulombPorMilimetroCuadrado_1744;
        public static EvvaRexTags CoulombPorMetroCuadrado = EvvaRexTags.CoulombPorMetroCuadrado_1745;
        public static EvvaRexTags CoulombPorCentimetroCuadrado = EvvaRexTags.CoulombPorCentimetroCuadrado_1746;
        public static EvvaRexTags CoulombPorMol = EvvaRexTags.CoulombPorMol_1747;
        public static EvvaRexTags CoulombPorKilogramoSegundo = EvvaRexTags.CoulombPorKilogramoSegundo_1748;
        public static EvvaRexTags CoulombPorMilimetroCubico = EvvaRexTags.CoulombPorMilimetroCubico_1749;
        public static EvvaRexTags AmperioPorMilimetro = EvvaRexTags.AmperioPorMilimetro_1750;
        public static EvvaRexTags CoulombPorMetroCubico = EvvaRexTags.CoulombPorMetroCubico_1751;
        public static EvvaRexTags CoulombPorCentimetroCubico = EvvaRexTags.CoulombPorCentimetroCubico_1752;
        /// <summary>
        /// MedidorDeCulombioAlCuadradoPorVoltio and MedidorDeCulombio are adjacent and share a
        /// prefix; == MedidorDeCulombio is false for the longer one.
        /// </summary>
        public static EvvaRexTags MedidorDeCulombioAlCuadradoPorVoltio = EvvaRexTags.MedidorDeCulombioAlCuadradoPorVoltio_1753;
        public static EvvaRexTags MedidorDeCulombio = EvvaRexTags.MedidorDeCulombio_1754;
        public static EvvaRexTags ChevalVapeur = EvvaRexTags.ChevalVapeur_1755;
        public static EvvaRexTags CandelaPorMetroCuadrado = EvvaRexTags.CandelaPorMetroCuadrado_1756;
        public static EvvaRexTags UnidadTermicaBritanicaPorHoraPieCuadradoGradoRankin = EvvaRexTags.UnidadTermicaBritanicaPorHoraPieCuadradoGradoRankin_1757;
        public static EvvaRexTags UnidadTermicaBritanicaPorSegundoPieGradoRankin = EvvaRexTags.UnidadTermicaBritanicaPorSegundoPieGradoRankin_1758;
        public static EvvaRexTags UnidadTermicaBritanicaPorLibraGradoRankin = EvvaRexTags.UnidadTermicaBritanicaPorLibraGradoRankin_1759;
        public static EvvaRexTags UnidadTermicaBritanicaPorSegundoPieCuadradoGradoRankin = EvvaRexTags.UnidadTermicaBritanicaPorSegundoPieCuadradoGradoRankin_1760;
        public static EvvaRexTags AmperioPorCentimetro = EvvaRexTags.AmperioPorCentimetro_1761;
        public static EvvaRexTags BecquerelPorMetroCubico = EvvaRexTags.BecquerelPorMetroCubico_1762;
        public static EvvaRexTags BecquerelPorKilogramo = EvvaRexTags.BecquerelPorKilogramo_1763;
        /// <summary>
        /// GraneroPorSterdian, GraneroPorVoltioDeElectronesEsteradiano, GraneroPorElectronVoltio
        /// and Granero are four members; the bare Granero_1767 matches none of the others.
        /// </summary>
        public static EvvaRexTags GraneroPorSterdian = EvvaRexTags.GraneroPorSterdian_1764;
        public static EvvaRexTags GraneroPorVoltioDeElectronesEsteradiano = EvvaRexTags.GraneroPorVoltioDeElectronesEsteradiano_1765;
        public static EvvaRexTags GraneroPorElectronVoltio = EvvaRexTags.GraneroPorElectronVoltio_1766;
        public static EvvaRexTags Granero = EvvaRexTags.Granero_1767;
        public static EvvaRexTags Attojoule = EvvaRexTags.Attojoule_1768;
        public static EvvaRexTags UnidadAstronomica = EvvaRexTags.UnidadAstronomica_1769;
        public static EvvaRexTags ArNgstrom = EvvaRexTags.ArNgstrom_1770;
        public static EvvaRexTags AmperioMetroCuadradoPorJouleSegundo = EvvaRexTags.AmperioMetroCuadradoPorJouleSegundo_1771;
        /// <summary>
        /// _15CaloriasC starts with an underscore because a C# identifier cannot begin with a
        /// digit; removing the trailing "_1772" leaves that leading underscore in place.
        /// </summary>
        public static EvvaRexTags _15CaloriasC = EvvaRexTags._15CaloriasC_1772;
        public static EvvaRexTags TamborDeQuinceKg = EvvaRexTags.TamborDeQuinceKg_1773;
        public static EvvaRexTags TamborDeDiezKg = EvvaRexTags.TamborDeDiezKg_1774;
        /// <summary>
        /// DiezMilGalonesUsDeCarros and VeinteMilGalonesUsDeCarros spell their quantities in words,
        /// so a search for a digit string does not find them.
        /// </summary>
        public static EvvaRexTags DiezMilGalonesUsDeCarros = EvvaRexTags.DiezMilGalonesUsDeCarros_1775;
        public static EvvaRexTags VeinteMilGalonesUsDeCarros = EvvaRexTags.VeinteMilGalonesUsDeCarros_1776;
        public static EvvaRexTags CaloriasPorGramo = EvvaRexTags.CaloriasPorGramo_1777;
        public static EvvaRexTags CaloriasPorCentimetroCubico = EvvaRexTags.CaloriasPorCentimetroCubico_1778;
        public static EvvaRexTags Alimenta = EvvaRexTags.Alimenta_1779;
        public static EvvaRexTags SayboldSegundoUniversal = EvvaRexTags.SayboldSegundoUniversal_1780;
        public static EvvaRexTags Equilibrio = EvvaRexTags.Equilibrio_1781;
        public static EvvaRexTags LibraPorPieCubico = EvvaRexTags.LibraPorPieCubico_1782;
        public static EvvaRexTags FuerzaLibraPie = EvvaRexTags.FuerzaLibraPie_1783;
        public static EvvaRexTags KilopoundPorPulgadaCuadrada = EvvaRexTags.KilopoundPorPulgadaCuadrada_1784;
        public static EvvaRexTags Enrique = EvvaRexTags.Enrique_1785;
        public static EvvaRexTags LibrasPorPulgadaCuadradaAbsoluta = EvvaRexTags.LibrasPorPulgadaCuadradaAbsoluta_1786;
        public static EvvaRexTags Kilogauss = EvvaRexTags.Kilogauss_1787;
        /// <summary>
        /// MiliPulgadas_1788 capitalises the P after Mili, unlike Milimetro; because identifiers
        /// are case-sensitive, Milipulgadas would not compile.
        /// </summary>
        public static EvvaRexTags MiliPulgadas = EvvaRexTags.MiliPulgadas_1788;
        public static EvvaRexTags Gauss = EvvaRexTags.Gauss_1789;
        public static EvvaRexTags Milipascal = EvvaRexTags.Milipascal_1790;
        public static EvvaRexTags AmperioTumPorCentimetro = EvvaRexTags.AmperioTumPorCentimetro_1791;
        public static EvvaRexTags VatioPorLibra = EvvaRexTags.VatioPorLibra_1792;
        public static EvvaRexTags VoltioAmperioPorLibra = EvvaRexTags.VoltioAmperioPorLibra_1793;
        public static EvvaRexTags PruebaDeEscalaEspecifica = EvvaRexTags.PruebaDeEscalaEspecifica_1794;
        public static EvvaRexTags Oersted = EvvaRexTags.Oersted_1795;
        public static EvvaRexTags LibraPorPulgadaCuadradaCalibre = EvvaRexTags.LibraPorPulgadaCuadradaCalibre_1796;
        public static EvvaRexTags TasaDeFracasoEnElTiempo = EvvaRexTags.TasaDeFracasoEnElTiempo_1797;
        public static EvvaRexTags PorcentajePor1000Horas = EvvaRexTags.PorcentajePor1000Horas_1798;
        public static EvvaRexTags PartePorBillonUs = EvvaRexTags.PartePorBillonUs_1799;
        public static EvvaRexTags PorcentajeDePeso = EvvaRexTags.PorcentajeDePeso_1800;
        public static EvvaRexTags NforSismica = EvvaRexTags.NforSismica_1801;
        public static EvvaRexTags NivelSismico = EvvaRexTags.NivelSismico_1802;
        public static EvvaRexTags ContarPorMinuto = EvvaRexTags.ContarPorMinuto_1803;
        public static EvvaRexTags PotenciaHidraulicaDeCaballos = EvvaRexTags.PotenciaHidraulicaDeCaballos_1804;
        public static EvvaRexTags PieCubicoEstandar = EvvaRexTags.PieCubicoEstandar_1805;
        public static EvvaRexTags Escenario = EvvaRexTags.Escenario_1806;
        public static EvvaRexTags Bomba = EvvaRexTags.Bomba_1807;
        public static EvvaRexTags LibrasPorMil = EvvaRexTags.LibrasPorMil_1808;
        public static EvvaRexTags MmscfDia = EvvaRexTags.MmscfDia_1809;
        public static EvvaRexTags GalonUsPorMil = EvvaRexTags.GalonUsPorMil_1810;
        public static EvvaRexTags Lote = EvvaRexTags.Lote_1811;
        public static EvvaRexTags BarrilPorMinuto = EvvaRexTags.BarrilPorMinuto_1812;
        public static EvvaRexTags PartePorMillon = EvvaRexTags.PartePorMillon_1813;
        public static EvvaRexTags KilogramoNeto = EvvaRexTags.KilogramoNeto_1814;
        public static EvvaRexTags Malla = EvvaRexTags.Malla_1815;
        public static EvvaRexTags Sitas = EvvaRexTags.Sitas_1816;
        public static EvvaRexTags ToneladaTeorica = EvvaRexTags.ToneladaTeorica_1817;
        public static EvvaRexTags KilogramosTeoricos = EvvaRexTags.KilogramosTeoricos_1818;
        public static EvvaRexTags KilolitroPorHora = EvvaRexTags.KilolitroPorHora_1819;
        public static EvvaRexTags ToneladaUsPorHora = EvvaRexTags.ToneladaUsPorHora_1820;
        public static EvvaRexTags LibraPorHora = EvvaRexTags.LibraPorHora_1821;
        public static EvvaRexTags Picofarad = EvvaRexTags.Picofarad_1822;
        public static EvvaRexTags PieOnza = EvvaRexTags.PieOnza_1823;
        public static EvvaRexTags OnzaPulgada = EvvaRexTags.OnzaPulgada_1824;
        public static EvvaRexTags NewtonPorMetro = EvvaRexTags.NewtonPorMetro_1825;
        public static EvvaRexTags Microfarad = EvvaRexTags.Microfarad_1826;
        public static EvvaRexTags Megabecquerel = EvvaRexTags.Megabecquerel_1827;
        public static EvvaRexTags MiligramoPorHora = EvvaRexTags.MiligramoPorHora_1828;
        /// <summary>
        /// Megabyte_1829 pairs with Kilobyte_1868 and Byte_1675, each in its own place by suffix.
        /// </summary>
        public static EvvaRexTags Megabyte = EvvaRexTags.Megabyte_1829;
        public static EvvaRexTags Miliamperio = EvvaRexTags.Miliamperio_1830;
        public static EvvaRexTags Micrometro = EvvaRexTags.Micrometro_1831;
        public static EvvaRexTags Microlitro = EvvaRexTags.Microlitro_1832;
        public static EvvaRexTags PaqueteDeVeinte = EvvaRexTags.PaqueteDeVeinte_1833;
        public static EvvaRexTags Centistokes = EvvaRexTags.Centistokes_1834;
        public static EvvaRexTags Gorra = EvvaRexTags.Gorra_1835;
        public static EvvaRexTags CargaDeAutomovilesAGranel = EvvaRexTags.CargaDeAutomovilesAGranel_1837;
        public static EvvaRexTags BolsaDeCincuentaLibras = EvvaRexTags.BolsaDeCincuentaLibras_1838;
        public static EvvaRexTags BolsaAGranelDeCincuentaLibras = EvvaRexTags.BolsaAGranelDeCincuentaLibras_1839;
        public static EvvaRexTags BolsaAGranelDeTrescientosKg = EvvaRexTags.BolsaAGranelDeTrescientosKg_1840;
        public static EvvaRexTags BolsaAGranelDeQuinientosKg = EvvaRexTags.BolsaAGranelDeQuinientosKg_1841;
        public static EvvaRexTags BolsaSuperAGranel = EvvaRexTags.BolsaSuperAGranel_1842;
        public static EvvaRexTags MililitroPorMinuto = EvvaRexTags.MililitroPorMinuto_1843;
        public static EvvaRexTags MililitroPorSegundo = EvvaRexTags.MililitroPorSegundo_1844;
        public static EvvaRexTags KilogramoPorPiezaDeProducto = EvvaRexTags.KilogramoPorPiezaDeProducto_1845;
        public static EvvaRexTags KilogramoPorKilogramoDeProducto = EvvaRexTags.KilogramoPorKilogramoDeProducto_1846;
        public static EvvaRexTags LibraPorPiezaDeProducto = EvvaRexTags.LibraPorPiezaDeProducto_1847;
        public static EvvaRexTags LibraPorLibraDeProducto = EvvaRexTags.LibraPorLibraDeProducto_1848;
        public static EvvaRexTags Manmonth = EvvaRexTags.Manmonth_1849;
        public static EvvaRexTags Megajulio = EvvaRexTags.Megajulio_1850;
        /// <summary>
        /// OnzasPorPieCuadradoPor001Pulgadas keeps "001" with its leading zeros as part of the
        /// identifier; only "_1851" is dropped.
        /// </summary>
        public static EvvaRexTags OnzasPorPieCuadradoPor001Pulgadas = EvvaRexTags.OnzasPorPieCuadradoPor001Pulgadas_1851;
        public static EvvaRexTags OnzaPorPieCuadrado = EvvaRexTags.OnzaPorPieCuadrado_1852;
        public static EvvaRexTags PiesCubicosPorMinutoPorPieCuadrado = EvvaRexTags.PiesCubicosPorMinutoPorPieCuadrado_1853;
        public static EvvaRexTags MililitrosPorCentimetroCuadradoSegundo = EvvaRexTags.MililitrosPorCentimetroCuadradoSegundo_1854;
        public static EvvaRexTags KilopascalesPorMilimetro = EvvaRexTags.KilopascalesPorMilimetro_1855;
        public static EvvaRexTags KilopascalesMetrosCuadradosPorGramo = EvvaRexTags.KilopascalesMetrosCuadradosPorGramo_1856;
        public static EvvaRexTags KilogramoPorAireSecoToneladaMetrica = EvvaRexTags.KilogramoPorAireSecoToneladaMetrica_1857;
        public static EvvaRexTags CogerPeso = EvvaRexTags.CogerPeso_1858;
        /// <summary>
        /// DiaDePotenciaDelCaballoPorToneladaMetricaSecaAlAire is among the longest identifiers
        /// here; it shares no prefix with the Potencia fields, such as PotenciaAlFreno, so it is
        /// found only by its full name or by its suffix 1859.
        /// </summary>
        public static EvvaRexTags DiaDePotenciaDelCaballoPorToneladaMetricaSecaAlAire = EvvaRexTags.DiaDePotenciaDelCaballoPorToneladaMetricaSecaAlAire_1859;
        public static EvvaRexTags Milivoltios = EvvaRexTags.Milivoltios_1860;
        public static EvvaRexTags Millirontgen = EvvaRexTags.Millirontgen_1861;
        public static EvvaRexTags MetroPorMinuto = EvvaRexTags.MetroPorMinuto_1862;
        public static EvvaRexTags Compartimiento = EvvaRexTags.Compartimiento_1863;
        public static EvvaRexTags MegagramoPorHora = EvvaRexTags.MegagramoPorHora_1864;
        public static EvvaRexTags Megagramo = EvvaRexTags.Megagramo_1865;
        public static EvvaRexTags Kilocurie = EvvaRexTags.Kilocurie_1866;
        public static EvvaRexTags Kilobecquerel = EvvaRexTags.Kilobecquerel_1867;
        public static EvvaRexTags Kilobyte = EvvaRexTags.Kilobyte_1868;
        public static EvvaRexTags Decibel = EvvaRexTags.Decibel_1869;
        public static EvvaRexTags CentimetroPorSegundo = EvvaRexTags.CentimetroPorSegundo_1870;
        public static EvvaRexTags PieCubicoPorMinuto = EvvaRexTags.PieCubicoPorMinuto_1871;
        public static EvvaRexTags PieCubicoPorHora = EvvaRexTags.PieCubicoPorHora_1872;
        public static EvvaRexTags CentimetroCubicoPorSegundo = EvvaRexTags.CentimetroCubicoPorSegundo_1873;
        public static EvvaRexTags UnidadTermicaBritanicaPorHora = EvvaRexTags.UnidadTermicaBritanicaPorHora_1874;
        /// <summary>
        /// Rontgen_1875, RontgenPorSegundo_1354 and Millirontgen_1861 share a stem written in plain
        /// ASCII, unlike Kilorã_Pi_Ntgen; a search for "Rontgen" does not reach that one.
        /// </summary>
        public static EvvaRexTags Rontgen = EvvaRexTags.Rontgen_1875;
        public static EvvaRexTags RadianesPorSegundoAlCuadrado = EvvaRexTags.RadianesPorSegundoAlCuadrado_1876;
        public static EvvaRexTags RadianesPorSegundo = EvvaRexTags.RadianesPorSegundo_1877;
        public static EvvaRexTags LibraPorMilPiesCuadrados = EvvaRexTags.LibraPorMilPiesCuadrados_1878;
        public static EvvaRexTags KilogramoPorMetroCuadrado = EvvaRexTags.KilogramoPorMetroCuadrado_1879;
        public static EvvaRexTags ToneladaReal = EvvaRexTags.ToneladaReal_1881;
        public static EvvaRexTags GramoPorCentimetroCuadrado = EvvaRexTags.GramoPorCentimetroCuadrado_1882;
        public static EvvaRexTags LibraTeorica = EvvaRexTags.LibraTeorica_1883;
        public static EvvaRexTags GramoPorCentimetroCubico = EvvaRexTags.GramoPorCentimetroCubico_1884;
        public static EvvaRexTags DecilitroPorGramo = EvvaRexTags.DecilitroPorGramo_1885;
        /// <summary>
        /// ContenedorDeCuarentaPies and ContenedorDeVeintePies spell their sizes in words;
        /// searching for a digit string misses both.
        /// </summary>
        public static EvvaRexTags ContenedorDeCuarentaPies = EvvaRexTags.ContenedorDeCuarentaPies_1886;
        public static EvvaRexTags ContenedorDeVeintePies = EvvaRexTags.ContenedorDeVeintePies_1887;
        public static EvvaRexTags CuartoDeMilla = EvvaRexTags.CuartoDeMilla_1888;
        public static EvvaRexTags MillaDeCocheTotal = EvvaRexTags.MillaDeCocheTotal_1889;
        public static EvvaRexTags RecuentoTotalDeCoches = EvvaRexTags.RecuentoTotalDeCoches_1890;
        public static EvvaRexTags MillaLocomotora = EvvaRexTags.MillaLocomotora_1891;
        public static EvvaRexTags ToneladaMilla = EvvaRexTags.ToneladaMilla_1892;
        public static EvvaRexTags TipoDeInteresFijo = EvvaRexTags.TipoDeInteresFijo_1893;
        public static EvvaRexTags MillaDelCaboose = EvvaRexTags.MillaDelCaboose_1894;
        public static EvvaRexTags UsoDeCombustibleGalonUs = EvvaRexTags.UsoDeCombustibleGalonUs_1895;
        public static EvvaRexTags MillasDeTren = EvvaRexTags.MillasDeTren_1896;
        public static EvvaRexTags CarroVacio = EvvaRexTags.CarroVacio_1897;
        public static EvvaRexTags RecuentoDeCabos = EvvaRexTags.RecuentoDeCabos_1898;
        public static EvvaRexTags RecuentoDeLocomotoras = EvvaRexTags.RecuentoDeLocomotoras_1899;
        public static EvvaRexTags RecuentoDeCoches = EvvaRexTags.RecuentoDeCoches_1900;
        public static EvvaRexTags MillaDeCoche = EvvaRexTags.MillaDeCoche_1901;
        public static EvvaRexTags CamionCisterna = EvvaRexTags.CamionCisterna_1902;
        /// <summary>
        /// TamborDeCincuentaYCincoGalonesUs, TamborDeCienLibras and TamborDeCientoQuinceKg spell
        /// their quantities in words, as do TamborDeQuinceKg and TamborDeDiezKg; only "TamborDe" is
        /// shared.
        /// </summary>
        public static EvvaRexTags TamborDeCincuentaYCincoGalonesUs = EvvaRexTags.TamborDeCincuentaYCincoGalonesUs_1903;
        public static EvvaRexTags TamborDeCienLibras = EvvaRexTags.TamborDeCienLibras_1904;
        public static EvvaRexTags TamborDeCientoQuinceKg = EvvaRexTags.TamborDeCientoQuinceKg_1905;
        public static EvvaRexTags Palo = EvvaRexTags.Palo_1906;
        public static EvvaRexTags Disparo = EvvaRexTags.Disparo_1907;
        public static EvvaRexTags Racion = EvvaRexTags.Racion_1908;
        public static EvvaRexTags Equipar = EvvaRexTags.Equipar_1909;
        public static EvvaRexTags Grupo = EvvaRexTags.Grupo_1910;
        public static EvvaRexTags LoteCalor = EvvaRexTags.LoteCalor_1911;
        public static EvvaRexTags Levantar = EvvaRexTags.Levantar_1912;
        /// <summary>
        /// SprayPequeno_1913 carries the highest suffix and closes the list; a field for a member
        /// with a higher suffix goes after it to keep the order. SprayGrande_1105 is a separate
        /// member, and nameof(Tags.FACEUnidadesdemedida.SprayPequeno) gives "SprayPequeno", the
        /// field name without the suffix.
        /// </summary>
        public static EvvaRexTags SprayPequeno = EvvaRexTags.SprayPequeno_1913;
    }
}
