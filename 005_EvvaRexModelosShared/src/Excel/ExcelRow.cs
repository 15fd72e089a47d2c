/*
 * Holds one spreadsheet-style row as up to 234 column-lettered cell properties, A through Z and
 * then AA through HZ, plus an ordered list of the cells actually filled. A caller fills the row
 * through SetValue. SetValue maps a column label to its property, builds a cell from the header,
 * display text, raw value and type, stores it in that property and appends it to UsedCells. Reads
 * go either straight to a lettered property or through the two lookups, which scan UsedCells
 * case-insensitively by header or by column name and return the first hit. Only SetValue appends
 * to UsedCells, so a cell assigned directly to a lettered property is invisible to those lookups.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Excel
{
    /// <summary>
    /// Derives from BaseModel so that every lettered setter can hand its backing field to the
    /// inherited SetProperty. The row keeps two views of its data: the named properties for direct
    /// access, and UsedCells for ordered, searchable access. SetValue is the one path in this class
    /// that updates both.
    /// </summary>
    public class ExcelRow : BaseModel
    {
        /// <summary>
        /// Creates the empty list up front so that SetValue can append and the two lookups can scan
        /// without null checks. A new row has no used cells, every lettered property at its default
        /// and RowId at 0.
        /// </summary>
        public ExcelRow()
        {
            // Without this list the first SetValue call would throw at Add, and both lookups would
            // throw at Where.
            this.UsedCells = new List<ExcelCell>();
        }

        /// <summary>
        /// Cells sit in the order SetValue received them, not in column order: setting C and then A
        /// yields the list [C, A]. The setter is public, so a replacement list takes over both
        /// storage and lookups, and assigning null makes SetValue and both lookups throw. Entries
        /// are never removed, so calling SetValue twice for the same label leaves two entries here.
        /// </summary>
        public List<ExcelCell> UsedCells { get; set; }
        /// <summary>
        /// Picks the lettered property whose label equals cellId and builds a fresh cell from the
        /// header, the label, the display text, the raw value and its type. It stores the cell in
        /// that property and appends it to UsedCells. Matching is exact and case-sensitive, so
        /// lower-case labels, labels past HZ such as IA, and null fall through without storing
        /// anything or throwing. A second call with the same label overwrites the property but
        /// appends again, so UsedCells then holds both the old and the new cell.
        /// </summary>
        public void SetValue(string cellId, string cellDisplayValue, object cellValue, Type dataType, string cellHeader)
        {
     // A C# switch on a string compares ordinally, and a null cellId matches no case label and
     // skips to the end because there is no default branch. The 234 labels run A to Z (26) and
     // then AA to HZ (8 leading letters × 26 = 208).
     switch(cellId)
            {
                // A is label 1 of 234; only the exact upper-case "A" reaches this branch, while
                // "a" reaches none.
                case "A":
                    // The object initializer sets DisplayValue, Value and DataType after the
                    // constructor runs but before the assignment, so the A setter only ever
                    // receives a fully filled cell. The constructor gets the same literal as the
                    // case label, so each cell carries the column it was stored under.
                    this.A = new ExcelCell(cellHeader, "A") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType};
                    // Appends what the A getter returns right after the assignment, which is what
                    // GetCellByHeader and GetCellByColumnName later scan.
                    this.UsedCells.Add(this.A);
                    // C# forbids falling into the next case, so each break ends the call after
                    // exactly one column has been filled.
                    break;
                // B is label 2 of 234, reached only by the exact string "B".
                case "B":
                    this.B = new ExcelCell(cellHeader, "B") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.B);
                    break;
                // C is label 3 of 234; the match is case-sensitive.
                case "C":
                    this.C = new ExcelCell(cellHeader, "C") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.C);
                    break;
                // D is label 4 of 234, reached only by the exact string "D".
                case "D":
                    this.D = new ExcelCell(cellHeader, "D") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.D);
                    break;
                // E is label 5 of 234; the match is case-sensitive.
                case "E":
                    this.E = new ExcelCell(cellHeader, "E") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.E);
                    break;
                // F is label 6 of 234, reached only by the exact string "F".
                case "F":
                    this.F = new ExcelCell(cellHeader, "F") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.F);
                    break;
                // G is label 7 of 234; the match is case-sensitive.
                case "G":
                    this.G = new ExcelCell(cellHeader, "G") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.G);
                    break;
                // H is label 8 of 234, reached only by the exact string "H".
                case "H":
                    this.H = new ExcelCell(cellHeader, "H") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.H);
                    break;
                case "I":
                    this.I = new ExcelCell(cellHeader, "I") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.I);
                    break;
                // J is label 10 of 234, reached only by the exact string "J".
                case "J":
                    this.J = new ExcelCell(cellHeader, "J") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.J);
                    break;
                // K is label 11 of 234; the match is case-sensitive.
                case "K":
                    this.K = new ExcelCell(cellHeader, "K") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.K);
                    break;
                // L is label 12 of 234, reached only by the exact string "L".
                case "L":
                    this.L = new ExcelCell(cellHeader, "L") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.L);
                    break;
                // M is label 13 of 234; the match is case-sensitive.
                case "M":
                    this.M = new ExcelCell(cellHeader, "M") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.M);
                    break;
                // N is label 14 of 234, reached only by the exact string "N".
                case "N":
                    this.N = new ExcelCell(cellHeader, "N") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.N);
                    break;
                // O is label 15 of 234; the match is case-sensitive.
                case "O":
                    this.O = new ExcelCell(cellHeader, "O") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.O);
                    break;
                // P is label 16 of 234, reached only by the exact string "P".
                case "P":
                    this.P = new ExcelCell(cellHeader, "P") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.P);
                    break;
                // Q is label 17 of 234; the match is case-sensitive.
                case "Q":
                    this.Q = new ExcelCell(cellHeader, "Q") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.Q);
                    break;
                // R is label 18 of 234, reached only by the exact string "R".
                case "R":
                    this.R = new ExcelCell(cellHeader, "R") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.R);
                    break;
                // S is label 19 of 234; the match is case-sensitive.
                case "S":
                    this.S = new ExcelCell(cellHeader, "S") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.S);
                    break;
                // T is label 20 of 234, reached only by the exact string "T".
                case "T":
                    this.T = new ExcelCell(cellHeader, "T") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.T);
                    break;
                // U is label 21 of 234; the match is case-sensitive.
                case "U":
                    this.U = new ExcelCell(cellHeader, "U") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.U);
                    break;
                // V is label 22 of 234, reached only by the exact string "V".
                case "V":
                    this.V = new ExcelCell(cellHeader, "V") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.V);
                    break;
                // W is label 23 of 234; the match is case-sensitive.
                case "W":
                    this.W = new ExcelCell(cellHeader, "W") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.W);
                    break;
                // X is label 24 of 234, reached only by the exact string "X".
                case "X":
                    this.X = new ExcelCell(cellHeader, "X") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.X);
                    break;
                // Y is label 25 of 234; the match is case-sensitive.
                case "Y":
                    this.Y = new ExcelCell(cellHeader, "Y") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.Y);
                    break;
                // Z is label 26, the last single-letter one; AA follows as 1×26 + 1 = 27.
                case "Z":
                    this.Z = new ExcelCell(cellHeader, "Z") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.Z);
                    break;
                // AA is label 27: 1×26 for the leading A plus 1 for A.
                case "AA":
                    this.AA = new ExcelCell(cellHeader, "AA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AA);
                    break;
                // AB is label 28: 1×26 for A plus 2 for B.
                case "AB":
                    this.AB = new ExcelCell(cellHeader, "AB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AB);
                    break;
                // AC is label 29: 1×26 for A plus 3 for C.
                case "AC":
                    this.AC = new ExcelCell(cellHeader, "AC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AC);
                    break;
                // AD is label 30: 1×26 for A plus 4 for D.
                case "AD":
                    this.AD = new ExcelCell(cellHeader, "AD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AD);
                    break;
                // AE is label 31: 1×26 for A plus 5 for E.
                case "AE":
                    this.AE = new ExcelCell(cellHeader, "AE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AE);
                    break;
                // AF is label 32: 1×26 for A plus 6 for F.
                case "AF":
                    this.AF = new ExcelCell(cellHeader, "AF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AF);
                    break;
                // AG is label 33: 1×26 for A plus 7 for G.
                case "AG":
                    this.AG = new ExcelCell(cellHeader, "AG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AG);
                    break;
                // AH is label 34: 1×26 for A plus 8 for H.
                case "AH":
                    this.AH = new ExcelCell(cellHeader, "AH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AH);
                    break;
                // AI is label 35: 1×26 for A plus 9 for I.
                case "AI":
                    this.AI = new ExcelCell(cellHeader, "AI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AI);
                    break;
                // AJ is label 36: 1×26 for A plus 10 for J.
                case "AJ":
                    this.AJ = new ExcelCell(cellHeader, "AJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AJ);
                    break;
                // AK is label 37: 1×26 for A plus 11 for K.
                case "AK":
                    this.AK = new ExcelCell(cellHeader, "AK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AK);
                    break;
                // AL is label 38: 1×26 for A plus 12 for L.
                case "AL":
                    this.AL = new ExcelCell(cellHeader, "AL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AL);
                    break;
                // AM is label 39: 1×26 for A plus 13 for M.
                case "AM":
                    this.AM = new ExcelCell(cellHeader, "AM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AM);
                    break;
                // AN is label 40: 1×26 for A plus 14 for N.
                case "AN":
                    this.AN = new ExcelCell(cellHeader, "AN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AN);
                    break;
                // AO is label 41: 1×26 for A plus 15 for O.
                case "AO":
                    this.AO = new ExcelCell(cellHeader, "AO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AO);
                    break;
                // AP is label 42: 1×26 for A plus 16 for P.
                case "AP":
                    this.AP = new ExcelCell(cellHeader, "AP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AP);
                    break;
                // AQ is label 43: 1×26 for A plus 17 for Q.
                case "AQ":
                    this.AQ = new ExcelCell(cellHeader, "AQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AQ);
                    break;
                // AR is label 44: 1×26 for A plus 18 for R.
                case "AR":
                    this.AR = new ExcelCell(cellHeader, "AR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AR);
                    break;
                // AS is label 45: 1×26 for A plus 19 for S.
                case "AS":
                    this.AS = new ExcelCell(cellHeader, "AS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AS);
                    break;
                // AT is label 46: 1×26 for A plus 20 for T.
                case "AT":
                    this.AT = new ExcelCell(cellHeader, "AT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AT);
                    break;
                // AU is label 47: 1×26 for A plus 21 for U.
                case "AU":
                    this.AU = new ExcelCell(cellHeader, "AU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AU);
                    break;
                // AV is label 48: 1×26 for A plus 22 for V.
                case "AV":
                    this.AV = new ExcelCell(cellHeader, "AV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AV);
                    break;
                // AW is label 49: 1×26 for A plus 23 for W.
                case "AW":
                    this.AW = new ExcelCell(cellHeader, "AW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AW);
                    break;
                // AX is label 50: 1×26 for A plus 24 for X.
                case "AX":
                    this.AX = new ExcelCell(cellHeader, "AX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AX);
                    break;
                // AY is label 51: 1×26 for A plus 25 for Y.
                case "AY":
                    this.AY = new ExcelCell(cellHeader, "AY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AY);
                    break;
                // AZ is label 52: 1×26 for A plus 26 for Z, closing the A-prefixed run.
                case "AZ":
                    this.AZ = new ExcelCell(cellHeader, "AZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.AZ);
                    break;
                // BA is label 53: 2×26 for the leading B plus 1 for A.
                case "BA":
                    this.BA = new ExcelCell(cellHeader, "BA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BA);
                    break;
                // BB is label 54: 2×26 for B plus 2 for B.
                case "BB":
                    this.BB = new ExcelCell(cellHeader, "BB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BB);
                    break;
                // BC is label 55: 2×26 for B plus 3 for C.
                case "BC":
                    this.BC = new ExcelCell(cellHeader, "BC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BC);
                    break;
                // BD is label 56: 2×26 for B plus 4 for D.
                case "BD":
                    this.BD = new ExcelCell(cellHeader, "BD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BD);
                    break;
                // BE is label 57: 2×26 for B plus 5 for E.
                case "BE":
                    this.BE = new ExcelCell(cellHeader, "BE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BE);
                    break;
                // BF is label 58: 2×26 for B plus 6 for F.
                case "BF":
                    this.BF = new ExcelCell(cellHeader, "BF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BF);
                    break;
                // BG is label 59: 2×26 for B plus 7 for G.
                case "BG":
                    this.BG = new ExcelCell(cellHeader, "BG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BG);
                    break;
                // BH is label 60: 2×26 for B plus 8 for H.
                case "BH":
                    this.BH = new ExcelCell(cellHeader, "BH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BH);
                    break;
                // BI is label 61: 2×26 for B plus 9 for I.
                case "BI":
                    this.BI = new ExcelCell(cellHeader, "BI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BI);
                    break;
                // BJ is label 62: 2×26 for B plus 10 for J.
                case "BJ":
                    this.BJ = new ExcelCell(cellHeader, "BJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BJ);
                    break;
                // BK is label 63: 2×26 for B plus 11 for K.
                case "BK":
                    this.BK = new ExcelCell(cellHeader, "BK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BK);
                    break;
                // BL is label 64: 2×26 for B plus 12 for L.
                case "BL":
                    this.BL = new ExcelCell(cellHeader, "BL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BL);
                    break;
                // BM is label 65: 2×26 for B plus 13 for M.
                case "BM":
                    this.BM = new ExcelCell(cellHeader, "BM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BM);
                    break;
                // BN is label 66: 2×26 for B plus 14 for N.
                case "BN":
                    this.BN = new ExcelCell(cellHeader, "BN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BN);
                    break;
                // BO is label 67: 2×26 for B plus 15 for O.
                case "BO":
                    this.BO = new ExcelCell(cellHeader, "BO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BO);
                    break;
                // BP is label 68: 2×26 for B plus 16 for P.
                case "BP":
                    this.BP = new ExcelCell(cellHeader, "BP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BP);
                    break;
                // BQ is label 69: 2×26 for B plus 17 for Q.
                case "BQ":
                    this.BQ = new ExcelCell(cellHeader, "BQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BQ);
                    break;
                // BR is label 70: 2×26 for B plus 18 for R.
                case "BR":
                    this.BR = new ExcelCell(cellHeader, "BR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BR);
                    break;
                // BS is label 71: 2×26 for B plus 19 for S.
                case "BS":
                    this.BS = new ExcelCell(cellHeader, "BS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BS);
                    break;
                // BT is label 72: 2×26 for B plus 20 for T.
                case "BT":
                    this.BT = new ExcelCell(cellHeader, "BT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BT);
                    break;
                // BU is label 73: 2×26 for B plus 21 for U.
                case "BU":
                    this.BU = new ExcelCell(cellHeader, "BU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BU);
                    break;
                // BV is label 74: 2×26 for B plus 22 for V.
                case "BV":
                    this.BV = new ExcelCell(cellHeader, "BV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BV);
                    break;
                // BW is label 75: 2×26 for B plus 23 for W.
                case "BW":
                    this.BW = new ExcelCell(cellHeader, "BW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BW);
                    break;
                // BX is label 76: 2×26 for B plus 24 for X.
                case "BX":
                    this.BX = new ExcelCell(cellHeader, "BX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BX);
                    break;
                // BY is label 77: 2×26 for B plus 25 for Y.
                case "BY":
                    this.BY = new ExcelCell(cellHeader, "BY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BY);
                    break;
                // BZ is label 78: 2×26 for B plus 26 for Z, closing the B-prefixed run.
                case "BZ":
                    this.BZ = new ExcelCell(cellHeader, "BZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.BZ);
                    break;
                // CA is label 79: 3×26 for the leading C plus 1 for A.
                case "CA":
                    this.CA = new ExcelCell(cellHeader, "CA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CA);
                    break;
                // CB is label 80: 3×26 for C plus 2 for B.
                case "CB":
                    this.CB = new ExcelCell(cellHeader, "CB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CB);
                    break;
                // CC is label 81: 3×26 for C plus 3 for C.
                case "CC":
                    this.CC = new ExcelCell(cellHeader, "CC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CC);
                    break;
                // CD is label 82: 3×26 for C plus 4 for D.
                case "CD":
                    this.CD = new ExcelCell(cellHeader, "CD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CD);
                    break;
                // CE is label 83: 3×26 for C plus 5 for E.
                case "CE":
                    this.CE = new ExcelCell(cellHeader, "CE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CE);
                    break;
                // CF is label 84: 3×26 for C plus 6 for F.
                case "CF":
                    this.CF = new ExcelCell(cellHeader, "CF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CF);
                    break;
                // CG is label 85: 3×26 for C plus 7 for G.
                case "CG":
                    this.CG = new ExcelCell(cellHeader, "CG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CG);
                    break;
                // CH is label 86: 3×26 for C plus 8 for H.
                case "CH":
                    this.CH = new ExcelCell(cellHeader, "CH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CH);
                    break;
                // CI is label 87: 3×26 for C plus 9 for I.
                case "CI":
                    this.CI = new ExcelCell(cellHeader, "CI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CI);
                    break;
                // CJ is label 88: 3×26 for C plus 10 for J.
                case "CJ":
                    this.CJ = new ExcelCell(cellHeader, "CJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CJ);
                    break;
                // CK is label 89: 3×26 for C plus 11 for K.
                case "CK":
                    this.CK = new ExcelCell(cellHeader, "CK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CK);
                    break;
                // CL is label 90: 3×26 for C plus 12 for L.
                case "CL":
                    this.CL = new ExcelCell(cellHeader, "CL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CL);
                    break;
                // CM is label 91: 3×26 for C plus 13 for M.
                case "CM":
                    this.CM = new ExcelCell(cellHeader, "CM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CM);
                    break;
                // CN is label 92: 3×26 for C plus 14 for N.
                case "CN":
                    this.CN = new ExcelCell(cellHeader, "CN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CN);
                    break;
                // CO is label 93: 3×26 for C plus 15 for O.
                case "CO":
                    this.CO = new ExcelCell(cellHeader, "CO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CO);
                    break;
                // CP is label 94: 3×26 for C plus 16 for P.
                case "CP":
                    this.CP = new ExcelCell(cellHeader, "CP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CP);
                    break;
                // CQ is label 95: 3×26 for C plus 17 for Q.
                case "CQ":
                    this.CQ = new ExcelCell(cellHeader, "CQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CQ);
                    break;
                // CR is label 96: 3×26 for C plus 18 for R.
                case "CR":
                    this.CR = new ExcelCell(cellHeader, "CR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CR);
                    break;
                // CS is label 97: 3×26 for C plus 19 for S.
                case "CS":
                    this.CS = new ExcelCell(cellHeader, "CS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CS);
                    break;
                // CT is label 98: 3×26 for C plus 20 for T.
                case "CT":
                    this.CT = new ExcelCell(cellHeader, "CT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CT);
                    break;
                // CU is label 99: 3×26 for C plus 21 for U.
                case "CU":
                    this.CU = new ExcelCell(cellHeader, "CU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CU);
                    break;
                // CV is label 100: 3×26 for C plus 22 for V.
                case "CV":
                    this.CV = new ExcelCell(cellHeader, "CV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CV);
                    break;
                // CW is label 101: 3×26 for C plus 23 for W.
                case "CW":
                    this.CW = new ExcelCell(cellHeader, "CW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CW);
                    break;
                // CX is label 102: 3×26 for C plus 24 for X.
                case "CX":
                    this.CX = new ExcelCell(cellHeader, "CX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CX);
                    break;
                // CY is label 103: 3×26 for C plus 25 for Y.
                case "CY":
                    this.CY = new ExcelCell(cellHeader, "CY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CY);
                    break;
                // CZ is label 104: 3×26 for C plus 26 for Z, closing the C-prefixed run.
                case "CZ":
                    this.CZ = new ExcelCell(cellHeader, "CZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.CZ);
                    break;
                // DA is label 105: 4×26 for the leading D plus 1 for A.
                case "DA":
                    this.DA = new ExcelCell(cellHeader, "DA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DA);
                    break;
                // DB is label 106: 4×26 for D plus 2 for B.
                case "DB":
                    this.DB = new ExcelCell(cellHeader, "DB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DB);
                    break;
                // DC is label 107: 4×26 for D plus 3 for C.
                case "DC":
                    this.DC = new ExcelCell(cellHeader, "DC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DC);
                    break;
                // DD is label 108: 4×26 for D plus 4 for D.
                case "DD":
                    this.DD = new ExcelCell(cellHeader, "DD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DD);
                    break;
                // DE is label 109: 4×26 for D plus 5 for E.
                case "DE":
                    this.DE = new ExcelCell(cellHeader, "DE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DE);
                    break;
                // DF is label 110: 4×26 for D plus 6 for F.
                case "DF":
                    this.DF = new ExcelCell(cellHeader, "DF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DF);
                    break;
                // DG is label 111: 4×26 for D plus 7 for G.
                case "DG":
                    this.DG = new ExcelCell(cellHeader, "DG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DG);
                    break;
                // DH is label 112: 4×26 for D plus 8 for H.
                case "DH":
                    this.DH = new ExcelCell(cellHeader, "DH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DH);
                    break;
                // DI is label 113: 4×26 for D plus 9 for I.
                case "DI":
                    this.DI = new ExcelCell(cellHeader, "DI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DI);
                    break;
                // DJ is label 114: 4×26 for D plus 10 for J.
                case "DJ":
                    this.DJ = new ExcelCell(cellHeader, "DJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DJ);
                    break;
                // DK is label 115: 4×26 for D plus 11 for K.
                case "DK":
                    this.DK = new ExcelCell(cellHeader, "DK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DK);
                    break;
                // DL is label 116: 4×26 for D plus 12 for L.
                case "DL":
                    this.DL = new ExcelCell(cellHeader, "DL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DL);
                    break;
                // DM is label 117: 4×26 for D plus 13 for M.
                case "DM":
                    this.DM = new ExcelCell(cellHeader, "DM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DM);
                    break;
                // DN is label 118: 4×26 for D plus 14 for N.
                case "DN":
                    this.DN = new ExcelCell(cellHeader, "DN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DN);
                    break;
                // DO is label 119: 4×26 for D plus 15 for O.
                case "DO":
                    this.DO = new ExcelCell(cellHeader, "DO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DO);
                    break;
                // DP is label 120: 4×26 for D plus 16 for P.
                case "DP":
                    this.DP = new ExcelCell(cellHeader, "DP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DP);
                    break;
                // DQ is label 121: 4×26 for D plus 17 for Q.
                case "DQ":
                    this.DQ = new ExcelCell(cellHeader, "DQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DQ);
                    break;
                // DR is label 122: 4×26 for D plus 18 for R.
                case "DR":
                    this.DR = new ExcelCell(cellHeader, "DR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DR);
                    break;
                // DS is label 123: 4×26 for D plus 19 for S.
                case "DS":
                    this.DS = new ExcelCell(cellHeader, "DS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DS);
                    break;
                // DT is label 124: 4×26 for D plus 20 for T.
                case "DT":
                    this.DT = new ExcelCell(cellHeader, "DT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DT);
                    break;
                // DU is label 125: 4×26 for D plus 21 for U.
                case "DU":
                    this.DU = new ExcelCell(cellHeader, "DU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DU);
                    break;
                // DV is label 126: 4×26 for D plus 22 for V.
                case "DV":
                    this.DV = new ExcelCell(cellHeader, "DV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DV);
                    break;
                // DW is label 127: 4×26 for D plus 23 for W.
                case "DW":
                    this.DW = new ExcelCell(cellHeader, "DW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DW);
                    break;
                // DX is label 128: 4×26 for D plus 24 for X.
                case "DX":
                    this.DX = new ExcelCell(cellHeader, "DX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DX);
                    break;
                // DY is label 129: 4×26 for D plus 25 for Y.
                case "DY":
                    this.DY = new ExcelCell(cellHeader, "DY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DY);
                    break;
                // DZ is label 130: 4×26 for D plus 26 for Z, closing the D-prefixed run.
                case "DZ":
                    this.DZ = new ExcelCell(cellHeader, "DZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.DZ);
                    break;
                // EA is label 131: 5×26 for the leading E plus 1 for A.
                case "EA":
                    this.EA = new ExcelCell(cellHeader, "EA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EA);
                    break;
                // EB is label 132: 5×26 for E plus 2 for B.
                case "EB":
                    this.EB = new ExcelCell(cellHeader, "EB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EB);
                    break;
                // EC is label 133: 5×26 for E plus 3 for C.
                case "EC":
                    this.EC = new ExcelCell(cellHeader, "EC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EC);
                    break;
                // ED is label 134: 5×26 for E plus 4 for D.
                case "ED":
                    this.ED = new ExcelCell(cellHeader, "ED") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.ED);
                    break;
                // EE is label 135: 5×26 for E plus 5 for E.
                case "EE":
                    this.EE = new ExcelCell(cellHeader, "EE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EE);
                    break;
                // EF is label 136: 5×26 for E plus 6 for F.
                case "EF":
                    this.EF = new ExcelCell(cellHeader, "EF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EF);
                    break;
                // EG is label 137: 5×26 for E plus 7 for G.
                case "EG":
                    this.EG = new ExcelCell(cellHeader, "EG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EG);
                    break;
                // EH is label 138: 5×26 for E plus 8 for H.
                case "EH":
                    this.EH = new ExcelCell(cellHeader, "EH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EH);
                    break;
                // EI is label 139: 5×26 for E plus 9 for I.
                case "EI":
                    this.EI = new ExcelCell(cellHeader, "EI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EI);
                    break;
                // EJ is label 140: 5×26 for E plus 10 for J.
                case "EJ":
                    this.EJ = new ExcelCell(cellHeader, "EJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EJ);
                    break;
                // EK is label 141: 5×26 for E plus 11 for K.
                case "EK":
                    this.EK = new ExcelCell(cellHeader, "EK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EK);
                    break;
                // EL is label 142: 5×26 for E plus 12 for L.
                case "EL":
                    this.EL = new ExcelCell(cellHeader, "EL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EL);
                    break;
                // EM is label 143: 5×26 for E plus 13 for M.
                case "EM":
                    this.EM = new ExcelCell(cellHeader, "EM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EM);
                    break;
                // EN is label 144: 5×26 for E plus 14 for N.
                case "EN":
                    this.EN = new ExcelCell(cellHeader, "EN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EN);
                    break;
                // EO is label 145: 5×26 for E plus 15 for O.
                case "EO":
                    this.EO = new ExcelCell(cellHeader, "EO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EO);
                    break;
                // EP is label 146: 5×26 for E plus 16 for P.
                case "EP":
                    this.EP = new ExcelCell(cellHeader, "EP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EP);
                    break;
                // EQ is label 147: 5×26 for E plus 17 for Q.
                case "EQ":
                    this.EQ = new ExcelCell(cellHeader, "EQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EQ);
                    break;
                // ER is label 148: 5×26 for E plus 18 for R.
                case "ER":
                    this.ER = new ExcelCell(cellHeader, "ER") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.ER);
                    break;
                // ES is label 149: 5×26 for E plus 19 for S.
                case "ES":
                    this.ES = new ExcelCell(cellHeader, "ES") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.ES);
                    break;
                // ET is label 150: 5×26 for E plus 20 for T.
                case "ET":
                    this.ET = new ExcelCell(cellHeader, "ET") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.ET);
                    break;
                // EU is label 151: 5×26 for E plus 21 for U.
                case "EU":
                    this.EU = new ExcelCell(cellHeader, "EU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EU);
                    break;
                // EV is label 152: 5×26 for E plus 22 for V.
                case "EV":
                    this.EV = new ExcelCell(cellHeader, "EV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EV);
                    break;
                // EW is label 153: 5×26 for E plus 23 for W.
                case "EW":
                    this.EW = new ExcelCell(cellHeader, "EW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EW);
                    break;
                // EX is label 154: 5×26 for E plus 24 for X.
                case "EX":
                    this.EX = new ExcelCell(cellHeader, "EX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EX);
                    break;
                // EY is label 155: 5×26 for E plus 25 for Y.
                case "EY":
                    this.EY = new ExcelCell(cellHeader, "EY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EY);
                    break;
                // EZ is label 156: 5×26 for E plus 26 for Z, closing the E-prefixed run.
                case "EZ":
                    this.EZ = new ExcelCell(cellHeader, "EZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.EZ);
                    break;
                // FA is label 157: 6×26 for the leading F plus 1 for A.
                case "FA":
                    this.FA = new ExcelCell(cellHeader, "FA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FA);
                    break;
                // FB is label 158: 6×26 for F plus 2 for B.
                case "FB":
                    this.FB = new ExcelCell(cellHeader, "FB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FB);
                    break;
                // FC is label 159: 6×26 for F plus 3 for C.
                case "FC":
                    this.FC = new ExcelCell(cellHeader, "FC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FC);
                    break;
                // FD is label 160: 6×26 for F plus 4 for D.
                case "FD":
                    this.FD = new ExcelCell(cellHeader, "FD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FD);
                    break;
                // FE is label 161: 6×26 for F plus 5 for E.
                case "FE":
                    this.FE = new ExcelCell(cellHeader, "FE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FE);
                    break;
                // FF is label 162: 6×26 for F plus 6 for F.
                case "FF":
                    this.FF = new ExcelCell(cellHeader, "FF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FF);
                    break;
                // FG is label 163: 6×26 for F plus 7 for G.
                case "FG":
                    this.FG = new ExcelCell(cellHeader, "FG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FG);
                    break;
                // FH is label 164: 6×26 for F plus 8 for H.
                case "FH":
                    this.FH = new ExcelCell(cellHeader, "FH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FH);
                    break;
                // FI is label 165: 6×26 for F plus 9 for I.
                case "FI":
                    this.FI = new ExcelCell(cellHeader, "FI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FI);
                    break;
                // FJ is label 166: 6×26 for F plus 10 for J.
                case "FJ":
                    this.FJ = new ExcelCell(cellHeader, "FJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FJ);
                    break;
                // FK is label 167: 6×26 for F plus 11 for K.
                case "FK":
                    this.FK = new ExcelCell(cellHeader, "FK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FK);
                    break;
                // FL is label 168: 6×26 for F plus 12 for L.
                case "FL":
                    this.FL = new ExcelCell(cellHeader, "FL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FL);
                    break;
                // FM is label 169: 6×26 for F plus 13 for M.
                case "FM":
                    this.FM = new ExcelCell(cellHeader, "FM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FM);
                    break;
                // FN is label 170: 6×26 for F plus 14 for N.
                case "FN":
                    this.FN = new ExcelCell(cellHeader, "FN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FN);
                    break;
                // FO is label 171: 6×26 for F plus 15 for O.
                case "FO":
                    this.FO = new ExcelCell(cellHeader, "FO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FO);
                    break;
                // FP is label 172: 6×26 for F plus 16 for P.
                case "FP":
                    this.FP = new ExcelCell(cellHeader, "FP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FP);
                    break;
                // FQ is label 173: 6×26 for F plus 17 for Q.
                case "FQ":
                    this.FQ = new ExcelCell(cellHeader, "FQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FQ);
                    break;
                // FR is label 174: 6×26 for F plus 18 for R.
                case "FR":
                    this.FR = new ExcelCell(cellHeader, "FR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FR);
                    break;
                // FS is label 175: 6×26 for F plus 19 for S.
                case "FS":
                    this.FS = new ExcelCell(cellHeader, "FS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FS);
                    break;
                // FT is label 176: 6×26 for F plus 20 for T.
                case "FT":
                    this.FT = new ExcelCell(cellHeader, "FT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FT);
                    break;
                // FU is label 177: 6×26 for F plus 21 for U.
                case "FU":
                    this.FU = new ExcelCell(cellHeader, "FU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FU);
                    break;
                // FV is label 178: 6×26 for F plus 22 for V.
                case "FV":
                    this.FV = new ExcelCell(cellHeader, "FV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FV);
                    break;
                // FW is label 179: 6×26 for F plus 23 for W.
                case "FW":
                    this.FW = new ExcelCell(cellHeader, "FW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FW);
                    break;
                // FX is label 180: 6×26 for F plus 24 for X.
                case "FX":
                    this.FX = new ExcelCell(cellHeader, "FX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FX);
                    break;
                // FY is label 181: 6×26 for F plus 25 for Y.
                case "FY":
                    this.FY = new ExcelCell(cellHeader, "FY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FY);
                    break;
                // FZ is label 182: 6×26 for F plus 26 for Z, closing the F-prefixed run.
                case "FZ":
                    this.FZ = new ExcelCell(cellHeader, "FZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.FZ);
                    break;
                // GA is label 183: 7×26 for the leading G plus 1 for A.
                case "GA":
                    this.GA = new ExcelCell(cellHeader, "GA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GA);
                    break;
                // GB is label 184: 7×26 for G plus 2 for B.
                case "GB":
                    this.GB = new ExcelCell(cellHeader, "GB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GB);
                    break;
                // GC is label 185: 7×26 for G plus 3 for C.
                case "GC":
                    this.GC = new ExcelCell(cellHeader, "GC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GC);
                    break;
                // GD is label 186: 7×26 for G plus 4 for D.
                case "GD":
                    this.GD = new ExcelCell(cellHeader, "GD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GD);
                    break;
                // GE is label 187: 7×26 for G plus 5 for E.
                case "GE":
                    this.GE = new ExcelCell(cellHeader, "GE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GE);
                    break;
                // GF is label 188: 7×26 for G plus 6 for F.
                case "GF":
                    this.GF = new ExcelCell(cellHeader, "GF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GF);
                    break;
                // GG is label 189: 7×26 for G plus 7 for G.
                case "GG":
                    this.GG = new ExcelCell(cellHeader, "GG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GG);
                    break;
                // GH is label 190: 7×26 for G plus 8 for H.
                case "GH":
                    this.GH = new ExcelCell(cellHeader, "GH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GH);
                    break;
                // GI is label 191: 7×26 for G plus 9 for I.
                case "GI":
                    this.GI = new ExcelCell(cellHeader, "GI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GI);
                    break;
                // GJ is label 192: 7×26 for G plus 10 for J.
                case "GJ":
                    this.GJ = new ExcelCell(cellHeader, "GJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GJ);
                    break;
                // GK is label 193: 7×26 for G plus 11 for K.
                case "GK":
                    this.GK = new ExcelCell(cellHeader, "GK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GK);
                    break;
                // GL is label 194: 7×26 for G plus 12 for L.
                case "GL":
                    this.GL = new ExcelCell(cellHeader, "GL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GL);
                    break;
                // GM is label 195: 7×26 for G plus 13 for M.
                case "GM":
                    this.GM = new ExcelCell(cellHeader, "GM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GM);
                    break;
                // GN is label 196: 7×26 for G plus 14 for N.
                case "GN":
                    this.GN = new ExcelCell(cellHeader, "GN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GN);
                    break;
                // GO is label 197: 7×26 for G plus 15 for O.
                case "GO":
                    this.GO = new ExcelCell(cellHeader, "GO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GO);
                    break;
                // GP is label 198: 7×26 for G plus 16 for P.
                case "GP":
                    this.GP = new ExcelCell(cellHeader, "GP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GP);
                    break;
                // GQ is label 199: 7×26 for G plus 17 for Q.
                case "GQ":
                    this.GQ = new ExcelCell(cellHeader, "GQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GQ);
                    break;
                // GR is label 200: 7×26 for G plus 18 for R.
                case "GR":
                    this.GR = new ExcelCell(cellHeader, "GR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GR);
                    break;
                // GS is label 201: 7×26 for G plus 19 for S.
                case "GS":
                    this.GS = new ExcelCell(cellHeader, "GS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GS);
                    break;
                // GT is label 202: 7×26 for G plus 20 for T.
                case "GT":
                    this.GT = new ExcelCell(cellHeader, "GT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GT);
                    break;
                // GU is label 203: 7×26 for G plus 21 for U.
                case "GU":
                    this.GU = new ExcelCell(cellHeader, "GU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GU);
                    break;
                // GV is label 204: 7×26 for G plus 22 for V.
                case "GV":
                    this.GV = new ExcelCell(cellHeader, "GV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GV);
                    break;
                // GW is label 205: 7×26 for G plus 23 for W.
                case "GW":
                    this.GW = new ExcelCell(cellHeader, "GW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GW);
                    break;
                // GX is label 206: 7×26 for G plus 24 for X.
                case "GX":
                    this.GX = new ExcelCell(cellHeader, "GX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GX);
                    break;
                // GY is label 207: 7×26 for G plus 25 for Y.
                case "GY":
                    this.GY = new ExcelCell(cellHeader, "GY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GY);
                    break;
                // GZ is label 208: 7×26 for G plus 26 for Z, closing the G-prefixed run.
                case "GZ":
                    this.GZ = new ExcelCell(cellHeader, "GZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.GZ);
                    break;
                // HA is label 209: 8×26 for the leading H plus 1 for A.
                case "HA":
                    this.HA = new ExcelCell(cellHeader, "HA") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HA);
                    break;
                // HB is label 210: 8×26 for H plus 2 for B.
                case "HB":
                    this.HB = new ExcelCell(cellHeader, "HB") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HB);
                    break;
                // HC is label 211: 8×26 for H plus 3 for C.
                case "HC":
                    this.HC = new ExcelCell(cellHeader, "HC") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HC);
                    break;
                // HD is label 212: 8×26 for H plus 4 for D.
                case "HD":
                    this.HD = new ExcelCell(cellHeader, "HD") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HD);
                    break;
                // HE is label 213: 8×26 for H plus 5 for E.
                case "HE":
                    this.HE = new ExcelCell(cellHeader, "HE") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HE);
                    break;
                // HF is label 214: 8×26 for H plus 6 for F.
                case "HF":
                    this.HF = new ExcelCell(cellHeader, "HF") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HF);
                    break;
                // HG is label 215: 8×26 for H plus 7 for G.
                case "HG":
                    this.HG = new ExcelCell(cellHeader, "HG") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HG);
                    break;
                // HH is label 216: 8×26 for H plus 8 for H.
                case "HH":
                    this.HH = new ExcelCell(cellHeader, "HH") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HH);
                    break;
                // HI is label 217: 8×26 for H plus 9 for I.
                case "HI":
                    this.HI = new ExcelCell(cellHeader, "HI") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HI);
                    break;
                // HJ is label 218: 8×26 for H plus 10 for J.
                case "HJ":
                    this.HJ = new ExcelCell(cellHeader, "HJ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HJ);
                    break;
                // HK is label 219: 8×26 for H plus 11 for K.
                case "HK":
                    this.HK = new ExcelCell(cellHeader, "HK") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HK);
                    break;
                // HL is label 220: 8×26 for H plus 12 for L.
                case "HL":
                    this.HL = new ExcelCell(cellHeader, "HL") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HL);
                    break;
                // HM is label 221: 8×26 for H plus 13 for M.
                case "HM":
                    this.HM = new ExcelCell(cellHeader, "HM") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HM);
                    break;
                // HN is label 222: 8×26 for H plus 14 for N.
                case "HN":
                    this.HN = new ExcelCell(cellHeader, "HN") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HN);
                    break;
                // HO is label 223: 8×26 for H plus 15 for O.
                case "HO":
                    this.HO = new ExcelCell(cellHeader, "HO") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HO);
                    break;
                // HP is label 224: 8×26 for H plus 16 for P.
                case "HP":
                    this.HP = new ExcelCell(cellHeader, "HP") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HP);
                    break;
                // HQ is label 225: 8×26 for H plus 17 for Q.
                case "HQ":
                    this.HQ = new ExcelCell(cellHeader, "HQ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HQ);
                    break;
                // HR is label 226: 8×26 for H plus 18 for R.
                case "HR":
                    this.HR = new ExcelCell(cellHeader, "HR") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HR);
                    break;
                // HS is label 227: 8×26 for H plus 19 for S.
                case "HS":
                    this.HS = new ExcelCell(cellHeader, "HS") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HS);
                    break;
                // HT is label 228: 8×26 for H plus 20 for T.
                case "HT":
                    this.HT = new ExcelCell(cellHeader, "HT") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HT);
                    break;
                // HU is label 229: 8×26 for H plus 21 for U.
                case "HU":
                    this.HU = new ExcelCell(cellHeader, "HU") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HU);
                    break;
                // HV is label 230: 8×26 for H plus 22 for V.
                case "HV":
                    this.HV = new ExcelCell(cellHeader, "HV") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HV);
                    break;
                // HW is label 231: 8×26 for H plus 23 for W.
                case "HW":
                    this.HW = new ExcelCell(cellHeader, "HW") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HW);
                    break;
                // HX is label 232: 8×26 for H plus 24 for X.
                case "HX":
                    this.HX = new ExcelCell(cellHeader, "HX") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HX);
                    break;
                // HY is label 233: 8×26 for H plus 25 for Y.
                case "HY":
                    this.HY = new ExcelCell(cellHeader, "HY") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HY);
                    break;
                // HZ is the last label, 8×26 + 26 = 234; IA and anything beyond it match no case
                // and store nothing.
                case "HZ":
                    this.HZ = new ExcelCell(cellHeader, "HZ") { DisplayValue = cellDisplayValue, Value = cellValue, DataType = dataType };
                    this.UsedCells.Add(this.HZ);
                    break;
            }
        }

        /// <summary>
        /// Returns the first cell in UsedCells, in insertion order, whose Header equals the
        /// argument ignoring case, or null when none matches. Both sides go through ToLower, which
        /// uses the current culture, so "Total" finds a cell with header "TOTAL". On an empty list
        /// the lambda never runs, so even a null argument returns null. Otherwise a null argument,
        /// or a stored cell whose Header is null, throws NullReferenceException when the scan
        /// reaches it. If two cells share a header, the earlier one wins.
        /// </summary>
        public ExcelCell GetCellByHeader(string header)
        {
            // Where followed by FirstOrDefault stops at the first match, but both strings are
            // lowered again for every element visited, so the cost grows with UsedCells.Count.
            return this.UsedCells.Where(x => x.Header.ToLower() == header.ToLower()).FirstOrDefault();
        }

        /// <summary>
        /// Runs the same scan as GetCellByHeader but against each cell's Columname. Unlike SetValue
        /// this comparison ignores case, so "aa" finds a cell whose Columname is "AA", even though
        /// SetValue("aa", ...) would have stored nothing. After two SetValue calls for one label,
        /// this returns the first, older cell while the lettered property holds the newer one.
        /// </summary>
        public ExcelCell GetCellByColumnName(string columnName)
        {
            // Cells placed straight into a lettered property never enter UsedCells, so this scan
            // cannot see them and returns null for their column.
            return this.UsedCells.Where(x => x.Columname.ToLower() == columnName.ToLower()).FirstOrDefault();
        }
        /// <summary>
        /// A plain number carried with the row; nothing in this class reads or sets it, so it stays
        /// 0 unless a caller assigns it.
        /// </summary>
        public int RowId { get; set; }
        /// <summary>
        /// Backing field for A. The getter returns it unchanged, so reading a column that was never
        /// set yields this field's default rather than an empty cell.
        /// </summary>
        private ExcelCell _A;
        /// <summary>
        /// Every lettered property follows this shape: the getter returns its backing field, and
        /// the setter passes that field by reference to the inherited SetProperty. Assigning a
        /// lettered property directly does not touch UsedCells.
        /// </summary>
        public ExcelCell A
        {
            get
            {
                return this._A;
            }
            set
            {
                // Passing the field by ref lets the base method write it; no assignment to the
                // field happens in this class.
                this.SetProperty(ref this._A, value);
            }
        }
        /// <summary>
        /// Read by B's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _B;
        public ExcelCell B
        {
            get
            {
                return this._B;
            }
            set
            {
                this.SetProperty(ref this._B, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through C's setter for the label "C".
        /// </summary>
        private ExcelCell _C;
        public ExcelCell C
        {
            get
            {
                return this._C;
            }
            set
            {
                this.SetProperty(ref this._C, value);
            }
        }
        /// <summary>
        /// Backing field for D, at its default until D's setter runs.
        /// </summary>
        private ExcelCell _D;
        public ExcelCell D
        {
            get
            {
                return this._D;
            }
            set
            {
                this.SetProperty(ref this._D, value);
            }
        }
        /// <summary>
        /// Read by E's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _E;
        public ExcelCell E
        {
            get
            {
                return this._E;
            }
            set
            {
                this.SetProperty(ref this._E, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through F's setter for the label "F".
        /// </summary>
        private ExcelCell _F;
        public ExcelCell F
        {
            get
            {
                return this._F;
            }
            set
            {
                this.SetProperty(ref this._F, value);
            }
        }
        /// <summary>
        /// Backing field for G, at its default until G's setter runs.
        /// </summary>
        private ExcelCell _G;
        public ExcelCell G
        {
            get
            {
                return this._G;
            }
            set
            {
                this.SetProperty(ref this._G, value);
            }
        }
        /// <summary>
        /// Read by H's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _H;
        public ExcelCell H
        {
            get
            {
                return this._H;
            }
            set
            {
                this.SetProperty(ref this._H, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through I's setter for the label "I".
        /// </summary>
        private ExcelCell _I;
        public ExcelCell I
        {
            get
            {
                return this._I;
            }
            set
            {
                this.SetProperty(ref this._I, value);
            }
        }
        /// <summary>
        /// Backing field for J, at its default until J's setter runs.
        /// </summary>
        private ExcelCell _J;
        public ExcelCell J
        {
            get
            {
                return this._J;
            }
            set
            {
                this.SetProperty(ref this._J, value);
            }
        }
        /// <summary>
        /// Read by K's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _K;
        public ExcelCell K
        {
            get
            {
                return this._K;
            }
            set
            {
                this.SetProperty(ref this._K, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through L's setter for the label "L".
        /// </summary>
        private ExcelCell _L;
        public ExcelCell L
        {
            get
            {
                return this._L;
            }
            set
            {
                this.SetProperty(ref this._L, value);
            }
        }
        /// <summary>
        /// Backing field for M, at its default until M's setter runs.
        /// </summary>
        private ExcelCell _M;
        public ExcelCell M
        {
            get
            {
                return this._M;
            }
            set
            {
                this.SetProperty(ref this._M, value);
            }
        }
        /// <summary>
        /// Read by N's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _N;
        public ExcelCell N
        {
            get
            {
                return this._N;
            }
            set
            {
                this.SetProperty(ref this._N, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through O's setter for the label "O".
        /// </summary>
        private ExcelCell _O;
        public ExcelCell O
        {
            get
            {
                return this._O;
            }
            set
            {
                this.SetProperty(ref this._O, value);
            }
        }
        /// <summary>
        /// Backing field for P, at its default until P's setter runs.
        /// </summary>
        private ExcelCell _P;
        public ExcelCell P
        {
            get
            {
                return this._P;
            }
            set
            {
                this.SetProperty(ref this._P, value);
            }
        }
        /// <summary>
        /// Read by Q's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _Q;
        public ExcelCell Q
        {
            get
            {
                return this._Q;
            }
            set
            {
                this.SetProperty(ref this._Q, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through R's setter for the label "R".
        /// </summary>
        private ExcelCell _R;
        public ExcelCell R
        {
            get
            {
                return this._R;
            }
            set
            {
                this.SetProperty(ref this._R, value);
            }
        }
        /// <summary>
        /// Backing field for S, at its default until S's setter runs.
        /// </summary>
        private ExcelCell _S;
        public ExcelCell S
        {
            get
            {
                return this._S;
            }
            set
            {
                this.SetProperty(ref this._S, value);
            }
        }
        /// <summary>
        /// Read by T's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _T;
        public ExcelCell T
        {
            get
            {
                return this._T;
            }
            set
            {
                this.SetProperty(ref this._T, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through U's setter for the label "U".
        /// </summary>
        private ExcelCell _U;
        public ExcelCell U
        {
            get
            {
                return this._U;
            }
            set
            {
                this.SetProperty(ref this._U, value);
            }
        }
        /// <summary>
        /// Backing field for V, at its default until V's setter runs.
        /// </summary>
        private ExcelCell _V;
        public ExcelCell V
        {
            get
            {
                return this._V;
            }
            set
            {
                this.SetProperty(ref this._V, value);
            }
        }
        /// <summary>
        /// Read by W's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _W;
        public ExcelCell W
        {
            get
            {
                return this._W;
            }
            set
            {
                this.SetProperty(ref this._W, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through X's setter for the label "X".
        /// </summary>
        private ExcelCell _X;
        public ExcelCell X
        {
            get
            {
                return this._X;
            }
            set
            {
                this.SetProperty(ref this._X, value);
            }
        }
        /// <summary>
        /// Backing field for Y, at its default until Y's setter runs.
        /// </summary>
        private ExcelCell _Y;
        public ExcelCell Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                this.SetProperty(ref this._Y, value);
            }
        }
        /// <summary>
        /// Read by Z's getter and written through SetProperty in its setter; the last single-letter
        /// field.
        /// </summary>
        private ExcelCell _Z;
        public ExcelCell Z
        {
            get
            {
                return this._Z;
            }
            set
            {
                this.SetProperty(ref this._Z, value);
            }
        }
        /// <summary>
        /// Backing field for AA, at its default until AA's setter runs.
        /// </summary>
        private ExcelCell _AA;
        public ExcelCell AA
        {
            get
            {
                return this._AA;
            }
            set
            {
                this.SetProperty(ref this._AA, value);
            }
        }
        /// <summary>
        /// Read by AB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AB;
        public ExcelCell AB
        {
            get
            {
                return this._AB;
            }
            set
            {
                this.SetProperty(ref this._AB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AC's setter for the label "AC".
        /// </summary>
        private ExcelCell _AC;
        public ExcelCell AC
        {
            get
            {
                return this._AC;
            }
            set
            {
                this.SetProperty(ref this._AC, value);
            }
        }
        /// <summary>
        /// Backing field for AD, at its default until AD's setter runs.
        /// </summary>
        private ExcelCell _AD;
        public ExcelCell AD
        {
            get
            {
                return this._AD;
            }
            set
            {
                this.SetProperty(ref this._AD, value);
            }
        }
        /// <summary>
        /// Read by AE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AE;
        public ExcelCell AE
        {
            get
            {
                return this._AE;
            }
            set
            {
                this.SetProperty(ref this._AE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AF's setter for the label "AF".
        /// </summary>
        private ExcelCell _AF;
        public ExcelCell AF
        {
            get
            {
                return this._AF;
            }
            set
            {
                this.SetProperty(ref this._AF, value);
            }
        }
        /// <summary>
        /// Backing field for AG, at its default until AG's setter runs.
        /// </summary>
        private ExcelCell _AG;
        public ExcelCell AG
        {
            get
            {
                return this._AG;
            }
            set
            {
                this.SetProperty(ref this._AG, value);
            }
        }
        /// <summary>
        /// Read by AH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AH;
        public ExcelCell AH
        {
            get
            {
                return this._AH;
            }
            set
            {
                this.SetProperty(ref this._AH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AI's setter for the label "AI".
        /// </summary>
        private ExcelCell _AI;
        public ExcelCell AI
        {
            get
            {
                return this._AI;
            }
            set
            {
                this.SetProperty(ref this._AI, value);
            }
        }
        /// <summary>
        /// Backing field for AJ, at its default until AJ's setter runs.
        /// </summary>
        private ExcelCell _AJ;
        public ExcelCell AJ
        {
            get
            {
                return this._AJ;
            }
            set
            {
                this.SetProperty(ref this._AJ, value);
            }
        }
        /// <summary>
        /// Read by AK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AK;
        public ExcelCell AK
        {
            get
            {
                return this._AK;
            }
            set
            {
                this.SetProperty(ref this._AK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AL's setter for the label "AL".
        /// </summary>
        private ExcelCell _AL;
        public ExcelCell AL
        {
            get
            {
                return this._AL;
            }
            set
            {
                this.SetProperty(ref this._AL, value);
            }
        }
        /// <summary>
        /// Backing field for AM, at its default until AM's setter runs.
        /// </summary>
        private ExcelCell _AM;
        public ExcelCell AM
        {
            get
            {
                return this._AM;
            }
            set
            {
                this.SetProperty(ref this._AM, value);
            }
        }
        /// <summary>
        /// Read by AN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AN;
        public ExcelCell AN
        {
            get
            {
                return this._AN;
            }
            set
            {
                this.SetProperty(ref this._AN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AO's setter for the label "AO".
        /// </summary>
        private ExcelCell _AO;
        public ExcelCell AO
        {
            get
            {
                return this._AO;
            }
            set
            {
                this.SetProperty(ref this._AO, value);
            }
        }
        /// <summary>
        /// Backing field for AP, at its default until AP's setter runs.
        /// </summary>
        private ExcelCell _AP;
        public ExcelCell AP
        {
            get
            {
                return this._AP;
            }
            set
            {
                this.SetProperty(ref this._AP, value);
            }
        }
        /// <summary>
        /// Read by AQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AQ;
        public ExcelCell AQ
        {
            get
            {
                return this._AQ;
            }
            set
            {
                this.SetProperty(ref this._AQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AR's setter for the label "AR".
        /// </summary>
        private ExcelCell _AR;
        public ExcelCell AR
        {
            get
            {
                return this._AR;
            }
            set
            {
                this.SetProperty(ref this._AR, value);
            }
        }
        /// <summary>
        /// Backing field for AS, at its default until AS's setter runs.
        /// </summary>
        private ExcelCell _AS;
        public ExcelCell AS
        {
            get
            {
                return this._AS;
            }
            set
            {
                this.SetProperty(ref this._AS, value);
            }
        }
        /// <summary>
        /// Read by AT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AT;
        public ExcelCell AT
        {
            get
            {
                return this._AT;
            }
            set
            {
                this.SetProperty(ref this._AT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AU's setter for the label "AU".
        /// </summary>
        private ExcelCell _AU;
        public ExcelCell AU
        {
            get
            {
                return this._AU;
            }
            set
            {
                this.SetProperty(ref this._AU, value);
            }
        }
        /// <summary>
        /// Backing field for AV, at its default until AV's setter runs.
        /// </summary>
        private ExcelCell _AV;
        public ExcelCell AV
        {
            get
            {
                return this._AV;
            }
            set
            {
                this.SetProperty(ref this._AV, value);
            }
        }
        /// <summary>
        /// Read by AW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AW;
        public ExcelCell AW
        {
            get
            {
                return this._AW;
            }
            set
            {
                this.SetProperty(ref this._AW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through AX's setter for the label "AX".
        /// </summary>
        private ExcelCell _AX;
        public ExcelCell AX
        {
            get
            {
                return this._AX;
            }
            set
            {
                this.SetProperty(ref this._AX, value);
            }
        }
        /// <summary>
        /// Backing field for AY, at its default until AY's setter runs.
        /// </summary>
        private ExcelCell _AY;
        public ExcelCell AY
        {
            get
            {
                return this._AY;
            }
            set
            {
                this.SetProperty(ref this._AY, value);
            }
        }
        /// <summary>
        /// Read by AZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _AZ;
        public ExcelCell AZ
        {
            get
            {
                return this._AZ;
            }
            set
            {
                this.SetProperty(ref this._AZ, value);
            }
        }
        /// <summary>
        /// Backing field for BA, at its default until BA's setter runs.
        /// </summary>
        private ExcelCell _BA;
        public ExcelCell BA
        {
            get
            {
                return this._BA;
            }
            set
            {
                this.SetProperty(ref this._BA, value);
            }
        }
        /// <summary>
        /// Read by BB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BB;
        public ExcelCell BB
        {
            get
            {
                return this._BB;
            }
            set
            {
                this.SetProperty(ref this._BB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BC's setter for the label "BC".
        /// </summary>
        private ExcelCell _BC;
        public ExcelCell BC
        {
            get
            {
                return this._BC;
            }
            set
            {
                this.SetProperty(ref this._BC, value);
            }
        }
        /// <summary>
        /// Backing field for BD, at its default until BD's setter runs.
        /// </summary>
        private ExcelCell _BD;
        public ExcelCell BD
        {
            get
            {
                return this._BD;
            }
            set
            {
                this.SetProperty(ref this._BD, value);
            }
        }
        /// <summary>
        /// Read by BE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BE;
        public ExcelCell BE
        {
            get
            {
                return this._BE;
            }
            set
            {
                this.SetProperty(ref this._BE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BF's setter for the label "BF".
        /// </summary>
        private ExcelCell _BF;
        public ExcelCell BF
        {
            get
            {
                return this._BF;
            }
            set
            {
                this.SetProperty(ref this._BF, value);
            }
        }
        /// <summary>
        /// Backing field for BG, at its default until BG's setter runs.
        /// </summary>
        private ExcelCell _BG;
        public ExcelCell BG
        {
            get
            {
                return this._BG;
            }
            set
            {
                this.SetProperty(ref this._BG, value);
            }
        }
        /// <summary>
        /// Read by BH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BH;
        public ExcelCell BH
        {
            get
            {
                return this._BH;
            }
            set
            {
                this.SetProperty(ref this._BH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BI's setter for the label "BI".
        /// </summary>
        private ExcelCell _BI;
        public ExcelCell BI
        {
            get
            {
                return this._BI;
            }
            set
            {
                this.SetProperty(ref this._BI, value);
            }
        }
        /// <summary>
        /// Backing field for BJ, at its default until BJ's setter runs.
        /// </summary>
        private ExcelCell _BJ;
        public ExcelCell BJ
        {
            get
            {
                return this._BJ;
            }
            set
            {
                this.SetProperty(ref this._BJ, value);
            }
        }
        /// <summary>
        /// Read by BK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BK;
        public ExcelCell BK
        {
            get
            {
                return this._BK;
            }
            set
            {
                this.SetProperty(ref this._BK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BL's setter for the label "BL".
        /// </summary>
        private ExcelCell _BL;
        public ExcelCell BL
        {
            get
            {
                return this._BL;
            }
            set
            {
                this.SetProperty(ref this._BL, value);
            }
        }
        /// <summary>
        /// Backing field for BM, at its default until BM's setter runs.
        /// </summary>
        private ExcelCell _BM;
        public ExcelCell BM
        {
            get
            {
                return this._BM;
            }
            set
            {
                this.SetProperty(ref this._BM, value);
            }
        }
        /// <summary>
        /// Read by BN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BN;
        public ExcelCell BN
        {
            get
            {
                return this._BN;
            }
            set
            {
                this.SetProperty(ref this._BN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BO's setter for the label "BO".
        /// </summary>
        private ExcelCell _BO;
        public ExcelCell BO
        {
            get
            {
                return this._BO;
            }
            set
            {
                this.SetProperty(ref this._BO, value);
            }
        }
        /// <summary>
        /// Backing field for BP, at its default until BP's setter runs.
        /// </summary>
        private ExcelCell _BP;
        public ExcelCell BP
        {
            get
            {
                return this._BP;
            }
            set
            {
                this.SetProperty(ref this._BP, value);
            }
        }
        /// <summary>
        /// Read by BQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BQ;
        public ExcelCell BQ
        {
            get
            {
                return this._BQ;
            }
            set
            {
                this.SetProperty(ref this._BQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BR's setter for the label "BR".
        /// </summary>
        private ExcelCell _BR;
        public ExcelCell BR
        {
            get
            {
                return this._BR;
            }
            set
            {
                this.SetProperty(ref this._BR, value);
            }
        }
        /// <summary>
        /// Backing field for BS, at its default until BS's setter runs.
        /// </summary>
        private ExcelCell _BS;
        public ExcelCell BS
        {
            get
            {
                return this._BS;
            }
            set
            {
                this.SetProperty(ref this._BS, value);
            }
        }
        /// <summary>
        /// Read by BT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BT;
        public ExcelCell BT
        {
            get
            {
                return this._BT;
            }
            set
            {
                this.SetProperty(ref this._BT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BU's setter for the label "BU".
        /// </summary>
        private ExcelCell _BU;
        public ExcelCell BU
        {
            get
            {
                return this._BU;
            }
            set
            {
                this.SetProperty(ref this._BU, value);
            }
        }
        /// <summary>
        /// Backing field for BV, at its default until BV's setter runs.
        /// </summary>
        private ExcelCell _BV;
        public ExcelCell BV
        {
            get
            {
                return this._BV;
            }
            set
            {
                this.SetProperty(ref this._BV, value);
            }
        }
        /// <summary>
        /// Read by BW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BW;
        public ExcelCell BW
        {
            get
            {
                return this._BW;
            }
            set
            {
                this.SetProperty(ref this._BW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through BX's setter for the label "BX".
        /// </summary>
        private ExcelCell _BX;
        public ExcelCell BX
        {
            get
            {
                return this._BX;
            }
            set
            {
                this.SetProperty(ref this._BX, value);
            }
        }
        /// <summary>
        /// Backing field for BY, at its default until BY's setter runs.
        /// </summary>
        private ExcelCell _BY;
        public ExcelCell BY
        {
            get
            {
                return this._BY;
            }
            set
            {
                this.SetProperty(ref this._BY, value);
            }
        }
        /// <summary>
        /// Read by BZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _BZ;
        public ExcelCell BZ
        {
            get
            {
                return this._BZ;
            }
            set
            {
                this.SetProperty(ref this._BZ, value);
            }
        }
        /// <summary>
        /// Backing field for CA, at its default until CA's setter runs.
        /// </summary>
        private ExcelCell _CA;
        public ExcelCell CA
        {
            get
            {
                return this._CA;
            }
            set
            {
                this.SetProperty(ref this._CA, value);
            }
        }
        /// <summary>
        /// Read by CB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CB;
        public ExcelCell CB
        {
            get
            {
                return this._CB;
            }
            set
            {
                this.SetProperty(ref this._CB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CC's setter for the label "CC".
        /// </summary>
        private ExcelCell _CC;
        public ExcelCell CC
        {
            get
            {
                return this._CC;
            }
            set
            {
                this.SetProperty(ref this._CC, value);
            }
        }
        /// <summary>
        /// Backing field for CD, at its default until CD's setter runs.
        /// </summary>
        private ExcelCell _CD;
        public ExcelCell CD
        {
            get
            {
                return this._CD;
            }
            set
            {
                this.SetProperty(ref this._CD, value);
            }
        }
        /// <summary>
        /// Read by CE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CE;
        public ExcelCell CE
        {
            get
            {
                return this._CE;
            }
            set
            {
                this.SetProperty(ref this._CE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CF's setter for the label "CF".
        /// </summary>
        private ExcelCell _CF;
        public ExcelCell CF
        {
            get
            {
                return this._CF;
            }
            set
            {
                this.SetProperty(ref this._CF, value);
            }
        }
        /// <summary>
        /// Backing field for CG, at its default until CG's setter runs.
        /// </summary>
        private ExcelCell _CG;
        public ExcelCell CG
        {
            get
            {
                return this._CG;
            }
            set
            {
                this.SetProperty(ref this._CG, value);
            }
        }
        /// <summary>
        /// Read by CH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CH;
        public ExcelCell CH
        {
            get
            {
                return this._CH;
            }
            set
            {
                this.SetProperty(ref this._CH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CI's setter for the label "CI".
        /// </summary>
        private ExcelCell _CI;
        public ExcelCell CI
        {
            get
            {
                return this._CI;
            }
            set
            {
                this.SetProperty(ref this._CI, value);
            }
        }
        /// <summary>
        /// Backing field for CJ, at its default until CJ's setter runs.
        /// </summary>
        private ExcelCell _CJ;
        public ExcelCell CJ
        {
            get
            {
                return this._CJ;
            }
            set
            {
                this.SetProperty(ref this._CJ, value);
            }
        }
        /// <summary>
        /// Read by CK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CK;
        public ExcelCell CK
        {
            get
            {
                return this._CK;
            }
            set
            {
                this.SetProperty(ref this._CK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CL's setter for the label "CL".
        /// </summary>
        private ExcelCell _CL;
        public ExcelCell CL
        {
            get
            {
                return this._CL;
            }
            set
            {
                this.SetProperty(ref this._CL, value);
            }
        }
        /// <summary>
        /// Backing field for CM, at its default until CM's setter runs.
        /// </summary>
        private ExcelCell _CM;
        public ExcelCell CM
        {
            get
            {
                return this._CM;
            }
            set
            {
                this.SetProperty(ref this._CM, value);
            }
        }
        /// <summary>
        /// Read by CN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CN;
        public ExcelCell CN
        {
            get
            {
                return this._CN;
            }
            set
            {
                this.SetProperty(ref this._CN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CO's setter for the label "CO".
        /// </summary>
        private ExcelCell _CO;
        public ExcelCell CO
        {
            get
            {
                return this._CO;
            }
            set
            {
                this.SetProperty(ref this._CO, value);
            }
        }
        /// <summary>
        /// Backing field for CP, at its default until CP's setter runs.
        /// </summary>
        private ExcelCell _CP;
        public ExcelCell CP
        {
            get
            {
                return this._CP;
            }
            set
            {
                this.SetProperty(ref this._CP, value);
            }
        }
        /// <summary>
        /// Read by CQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CQ;
        public ExcelCell CQ
        {
            get
            {
                return this._CQ;
            }
            set
            {
                this.SetProperty(ref this._CQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CR's setter for the label "CR".
        /// </summary>
        private ExcelCell _CR;
        public ExcelCell CR
        {
            get
            {
                return this._CR;
            }
            set
            {
                this.SetProperty(ref this._CR, value);
            }
        }
        /// <summary>
        /// Backing field for CS, at its default until CS's setter runs.
        /// </summary>
        private ExcelCell _CS;
        public ExcelCell CS
        {
            get
            {
                return this._CS;
            }
            set
            {
                this.SetProperty(ref this._CS, value);
            }
        }
        /// <summary>
        /// Read by CT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CT;
        public ExcelCell CT
        {
            get
            {
                return this._CT;
            }
            set
            {
                this.SetProperty(ref this._CT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CU's setter for the label "CU".
        /// </summary>
        private ExcelCell _CU;
        public ExcelCell CU
        {
            get
            {
                return this._CU;
            }
            set
            {
                this.SetProperty(ref this._CU, value);
            }
        }
        /// <summary>
        /// Backing field for CV, at its default until CV's setter runs.
        /// </summary>
        private ExcelCell _CV;
        public ExcelCell CV
        {
            get
            {
                return this._CV;
            }
            set
            {
                this.SetProperty(ref this._CV, value);
            }
        }
        /// <summary>
        /// Read by CW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CW;
        public ExcelCell CW
        {
            get
            {
                return this._CW;
            }
            set
            {
                this.SetProperty(ref this._CW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through CX's setter for the label "CX".
        /// </summary>
        private ExcelCell _CX;
        public ExcelCell CX
        {
            get
            {
                return this._CX;
            }
            set
            {
                this.SetProperty(ref this._CX, value);
            }
        }
        /// <summary>
        /// Backing field for CY, at its default until CY's setter runs.
        /// </summary>
        private ExcelCell _CY;
        public ExcelCell CY
        {
            get
            {
                return this._CY;
            }
            set
            {
                this.SetProperty(ref this._CY, value);
            }
        }
        /// <summary>
        /// Read by CZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _CZ;
        public ExcelCell CZ
        {
            get
            {
                return this._CZ;
            }
            set
            {
                this.SetProperty(ref this._CZ, value);
            }
        }
        /// <summary>
        /// Backing field for DA, at its default until DA's setter runs.
        /// </summary>
        private ExcelCell _DA;
        public ExcelCell DA
        {
            get
            {
                return this._DA;
            }
            set
            {
                this.SetProperty(ref this._DA, value);
            }
        }
        /// <summary>
        /// Read by DB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DB;
        public ExcelCell DB
        {
            get
            {
                return this._DB;
            }
            set
            {
                this.SetProperty(ref this._DB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DC's setter for the label "DC".
        /// </summary>
        private ExcelCell _DC;
        public ExcelCell DC
        {
            get
            {
                return this._DC;
            }
            set
            {
                this.SetProperty(ref this._DC, value);
            }
        }
        /// <summary>
        /// Backing field for DD, at its default until DD's setter runs.
        /// </summary>
        private ExcelCell _DD;
        public ExcelCell DD
        {
            get
            {
                return this._DD;
            }
            set
            {
                this.SetProperty(ref this._DD, value);
            }
        }
        /// <summary>
        /// Read by DE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DE;
        public ExcelCell DE
        {
            get
            {
                return this._DE;
            }
            set
            {
                this.SetProperty(ref this._DE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DF's setter for the label "DF".
        /// </summary>
        private ExcelCell _DF;
        public ExcelCell DF
        {
            get
            {
                return this._DF;
            }
            set
            {
                this.SetProperty(ref this._DF, value);
            }
        }
        /// <summary>
        /// Backing field for DG, at its default until DG's setter runs.
        /// </summary>
        private ExcelCell _DG;
        public ExcelCell DG
        {
            get
            {
                return this._DG;
            }
            set
            {
                this.SetProperty(ref this._DG, value);
            }
        }
        /// <summary>
        /// Read by DH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DH;
        public ExcelCell DH
        {
            get
            {
                return this._DH;
            }
            set
            {
                this.SetProperty(ref this._DH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DI's setter for the label "DI".
        /// </summary>
        private ExcelCell _DI;
        public ExcelCell DI
        {
            get
            {
                return this._DI;
            }
            set
            {
                this.SetProperty(ref this._DI, value);
            }
        }
        /// <summary>
        /// Backing field for DJ, at its default until DJ's setter runs.
        /// </summary>
        private ExcelCell _DJ;
        public ExcelCell DJ
        {
            get
            {
                return this._DJ;
            }
            set
            {
                this.SetProperty(ref this._DJ, value);
            }
        }
        /// <summary>
        /// Read by DK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DK;
        public ExcelCell DK
        {
            get
            {
                return this._DK;
            }
            set
            {
                this.SetProperty(ref this._DK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DL's setter for the label "DL".
        /// </summary>
        private ExcelCell _DL;
        public ExcelCell DL
        {
            get
            {
                return this._DL;
            }
            set
            {
                this.SetProperty(ref this._DL, value);
            }
        }
        /// <summary>
        /// Backing field for DM, at its default until DM's setter runs.
        /// </summary>
        private ExcelCell _DM;
        public ExcelCell DM
        {
            get
            {
                return this._DM;
            }
            set
            {
                this.SetProperty(ref this._DM, value);
            }
        }
        /// <summary>
        /// Read by DN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DN;
        public ExcelCell DN
        {
            get
            {
                return this._DN;
            }
            set
            {
                this.SetProperty(ref this._DN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DO's setter for the label "DO".
        /// </summary>
        private ExcelCell _DO;
        public ExcelCell DO
        {
            get
            {
                return this._DO;
            }
            set
            {
                this.SetProperty(ref this._DO, value);
            }
        }
        /// <summary>
        /// Backing field for DP, at its default until DP's setter runs.
        /// </summary>
        private ExcelCell _DP;
        public ExcelCell DP
        {
            get
            {
                return this._DP;
            }
            set
            {
                this.SetProperty(ref this._DP, value);
            }
        }
        /// <summary>
        /// Read by DQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DQ;
        public ExcelCell DQ
        {
            get
            {
                return this._DQ;
            }
            set
            {
                this.SetProperty(ref this._DQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DR's setter for the label "DR".
        /// </summary>
        private ExcelCell _DR;
        public ExcelCell DR
        {
            get
            {
                return this._DR;
            }
            set
            {
                this.SetProperty(ref this._DR, value);
            }
        }
        /// <summary>
        /// Backing field for DS, at its default until DS's setter runs.
        /// </summary>
        private ExcelCell _DS;
        public ExcelCell DS
        {
            get
            {
                return this._DS;
            }
            set
            {
                this.SetProperty(ref this._DS, value);
            }
        }
        /// <summary>
        /// Read by DT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DT;
        public ExcelCell DT
        {
            get
            {
                return this._DT;
            }
            set
            {
                this.SetProperty(ref this._DT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DU's setter for the label "DU".
        /// </summary>
        private ExcelCell _DU;
        public ExcelCell DU
        {
            get
            {
                return this._DU;
            }
            set
            {
                this.SetProperty(ref this._DU, value);
            }
        }
        /// <summary>
        /// Backing field for DV, at its default until DV's setter runs.
        /// </summary>
        private ExcelCell _DV;
        public ExcelCell DV
        {
            get
            {
                return this._DV;
            }
            set
            {
                this.SetProperty(ref this._DV, value);
            }
        }
        /// <summary>
        /// Read by DW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DW;
        public ExcelCell DW
        {
            get
            {
                return this._DW;
            }
            set
            {
                this.SetProperty(ref this._DW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through DX's setter for the label "DX".
        /// </summary>
        private ExcelCell _DX;
        public ExcelCell DX
        {
            get
            {
                return this._DX;
            }
            set
            {
                this.SetProperty(ref this._DX, value);
            }
        }
        /// <summary>
        /// Backing field for DY, at its default until DY's setter runs.
        /// </summary>
        private ExcelCell _DY;
        public ExcelCell DY
        {
            get
            {
                return this._DY;
            }
            set
            {
                this.SetProperty(ref this._DY, value);
            }
        }
        /// <summary>
        /// Read by DZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _DZ;
        public ExcelCell DZ
        {
            get
            {
                return this._DZ;
            }
            set
            {
                this.SetProperty(ref this._DZ, value);
            }
        }
        /// <summary>
        /// Backing field for EA, at its default until EA's setter runs.
        /// </summary>
        private ExcelCell _EA;
        public ExcelCell EA
        {
            get
            {
                return this._EA;
            }
            set
            {
                this.SetProperty(ref this._EA, value);
            }
        }
        /// <summary>
        /// Read by EB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EB;
        public ExcelCell EB
        {
            get
            {
                return this._EB;
            }
            set
            {
                this.SetProperty(ref this._EB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EC's setter for the label "EC".
        /// </summary>
        private ExcelCell _EC;
        public ExcelCell EC
        {
            get
            {
                return this._EC;
            }
            set
            {
                this.SetProperty(ref this._EC, value);
            }
        }
        /// <summary>
        /// Backing field for ED, at its default until ED's setter runs.
        /// </summary>
        private ExcelCell _ED;
        public ExcelCell ED
        {
            get
            {
                return this._ED;
            }
            set
            {
                this.SetProperty(ref this._ED, value);
            }
        }
        /// <summary>
        /// Read by EE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EE;
        public ExcelCell EE
        {
            get
            {
                return this._EE;
            }
            set
            {
                this.SetProperty(ref this._EE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EF's setter for the label "EF".
        /// </summary>
        private ExcelCell _EF;
        public ExcelCell EF
        {
            get
            {
                return this._EF;
            }
            set
            {
                this.SetProperty(ref this._EF, value);
            }
        }
        /// <summary>
        /// Backing field for EG, at its default until EG's setter runs.
        /// </summary>
        private ExcelCell _EG;
        public ExcelCell EG
        {
            get
            {
                return this._EG;
            }
            set
            {
                this.SetProperty(ref this._EG, value);
            }
        }
        /// <summary>
        /// Read by EH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EH;
        public ExcelCell EH
        {
            get
            {
                return this._EH;
            }
            set
            {
                this.SetProperty(ref this._EH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EI's setter for the label "EI".
        /// </summary>
        private ExcelCell _EI;
        public ExcelCell EI
        {
            get
            {
                return this._EI;
            }
            set
            {
                this.SetProperty(ref this._EI, value);
            }
        }
        /// <summary>
        /// Backing field for EJ, at its default until EJ's setter runs.
        /// </summary>
        private ExcelCell _EJ;
        public ExcelCell EJ
        {
            get
            {
                return this._EJ;
            }
            set
            {
                this.SetProperty(ref this._EJ, value);
            }
        }
        /// <summary>
        /// Read by EK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EK;
        public ExcelCell EK
        {
            get
            {
                return this._EK;
            }
            set
            {
                this.SetProperty(ref this._EK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EL's setter for the label "EL".
        /// </summary>
        private ExcelCell _EL;
        public ExcelCell EL
        {
            get
            {
                return this._EL;
            }
            set
            {
                this.SetProperty(ref this._EL, value);
            }
        }
        /// <summary>
        /// Backing field for EM, at its default until EM's setter runs.
        /// </summary>
        private ExcelCell _EM;
        public ExcelCell EM
        {
            get
            {
                return this._EM;
            }
            set
            {
                this.SetProperty(ref this._EM, value);
            }
        }
        /// <summary>
        /// Read by EN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EN;
        public ExcelCell EN
        {
            get
            {
                return this._EN;
            }
            set
            {
                this.SetProperty(ref this._EN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EO's setter for the label "EO".
        /// </summary>
        private ExcelCell _EO;
        public ExcelCell EO
        {
            get
            {
                return this._EO;
            }
            set
            {
                this.SetProperty(ref this._EO, value);
            }
        }
        /// <summary>
        /// Backing field for EP, at its default until EP's setter runs.
        /// </summary>
        private ExcelCell _EP;
        public ExcelCell EP
        {
            get
            {
                return this._EP;
            }
            set
            {
                this.SetProperty(ref this._EP, value);
            }
        }
        /// <summary>
        /// Read by EQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EQ;
        public ExcelCell EQ
        {
            get
            {
                return this._EQ;
            }
            set
            {
                this.SetProperty(ref this._EQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through ER's setter for the label "ER".
        /// </summary>
        private ExcelCell _ER;
        public ExcelCell ER
        {
            get
            {
                return this._ER;
            }
            set
            {
                this.SetProperty(ref this._ER, value);
            }
        }
        /// <summary>
        /// Backing field for ES, at its default until ES's setter runs.
        /// </summary>
        private ExcelCell _ES;
        public ExcelCell ES
        {
            get
            {
                return this._ES;
            }
            set
            {
                this.SetProperty(ref this._ES, value);
            }
        }
        /// <summary>
        /// Read by ET's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _ET;
        public ExcelCell ET
        {
            get
            {
                return this._ET;
            }
            set
            {
                this.SetProperty(ref this._ET, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EU's setter for the label "EU".
        /// </summary>
        private ExcelCell _EU;
        public ExcelCell EU
        {
            get
            {
                return this._EU;
            }
            set
            {
                this.SetProperty(ref this._EU, value);
            }
        }
        /// <summary>
        /// Backing field for EV, at its default until EV's setter runs.
        /// </summary>
        private ExcelCell _EV;
        public ExcelCell EV
        {
            get
            {
                return this._EV;
            }
            set
            {
                this.SetProperty(ref this._EV, value);
            }
        }
        /// <summary>
        /// Read by EW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EW;
        public ExcelCell EW
        {
            get
            {
                return this._EW;
            }
            set
            {
                this.SetProperty(ref this._EW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through EX's setter for the label "EX".
        /// </summary>
        private ExcelCell _EX;
        public ExcelCell EX
        {
            get
            {
                return this._EX;
            }
            set
            {
                this.SetProperty(ref this._EX, value);
            }
        }
        /// <summary>
        /// Backing field for EY, at its default until EY's setter runs.
        /// </summary>
        private ExcelCell _EY;
        public ExcelCell EY
        {
            get
            {
                return this._EY;
            }
            set
            {
                this.SetProperty(ref this._EY, value);
            }
        }
        /// <summary>
        /// Read by EZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _EZ;
        public ExcelCell EZ
        {
            get
            {
                return this._EZ;
            }
            set
            {
                this.SetProperty(ref this._EZ, value);
            }
        }
        /// <summary>
        /// Backing field for FA, at its default until FA's setter runs.
        /// </summary>
        private ExcelCell _FA;
        public ExcelCell FA
        {
            get
            {
                return this._FA;
            }
            set
            {
                this.SetProperty(ref this._FA, value);
            }
        }
        /// <summary>
        /// Read by FB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FB;
        public ExcelCell FB
        {
            get
            {
                return this._FB;
            }
            set
            {
                this.SetProperty(ref this._FB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FC's setter for the label "FC".
        /// </summary>
        private ExcelCell _FC;
        public ExcelCell FC
        {
            get
            {
                return this._FC;
            }
            set
            {
                this.SetProperty(ref this._FC, value);
            }
        }
        /// <summary>
        /// Backing field for FD, at its default until FD's setter runs.
        /// </summary>
        private ExcelCell _FD;
        public ExcelCell FD
        {
            get
            {
                return this._FD;
            }
            set
            {
                this.SetProperty(ref this._FD, value);
            }
        }
        /// <summary>
        /// Read by FE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FE;
        public ExcelCell FE
        {
            get
            {
                return this._FE;
            }
            set
            {
                this.SetProperty(ref this._FE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FF's setter for the label "FF".
        /// </summary>
        private ExcelCell _FF;
        public ExcelCell FF
        {
            get
            {
                return this._FF;
            }
            set
            {
                this.SetProperty(ref this._FF, value);
            }
        }
        /// <summary>
        /// Backing field for FG, at its default until FG's setter runs.
        /// </summary>
        private ExcelCell _FG;
        public ExcelCell FG
        {
            get
            {
                return this._FG;
            }
            set
            {
                this.SetProperty(ref this._FG, value);
            }
        }
        /// <summary>
        /// Read by FH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FH;
        public ExcelCell FH
        {
            get
            {
                return this._FH;
            }
            set
            {
                this.SetProperty(ref this._FH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FI's setter for the label "FI".
        /// </summary>
        private ExcelCell _FI;
        public ExcelCell FI
        {
            get
            {
                return this._FI;
            }
            set
            {
                this.SetProperty(ref this._FI, value);
            }
        }
        /// <summary>
        /// Backing field for FJ, at its default until FJ's setter runs.
        /// </summary>
        private ExcelCell _FJ;
        public ExcelCell FJ
        {
            get
            {
                return this._FJ;
            }
            set
            {
                this.SetProperty(ref this._FJ, value);
            }
        }
        /// <summary>
        /// Read by FK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FK;
        public ExcelCell FK
        {
            get
            {
                return this._FK;
            }
            set
            {
                this.SetProperty(ref this._FK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FL's setter for the label "FL".
        /// </summary>
        private ExcelCell _FL;
        public ExcelCell FL
        {
            get
            {
                return this._FL;
            }
            set
            {
                this.SetProperty(ref this._FL, value);
            }
        }
        /// <summary>
        /// Backing field for FM, at its default until FM's setter runs.
        /// </summary>
        private ExcelCell _FM;
        public ExcelCell FM
        {
            get
            {
                return this._FM;
            }
            set
            {
                this.SetProperty(ref this._FM, value);
            }
        }
        /// <summary>
        /// Read by FN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FN;
        public ExcelCell FN
        {
            get
            {
                return this._FN;
            }
            set
            {
                this.SetProperty(ref this._FN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FO's setter for the label "FO".
        /// </summary>
        private ExcelCell _FO;
        public ExcelCell FO
        {
            get
            {
                return this._FO;
            }
            set
            {
                this.SetProperty(ref this._FO, value);
            }
        }
        /// <summary>
        /// Backing field for FP, at its default until FP's setter runs.
        /// </summary>
        private ExcelCell _FP;
        public ExcelCell FP
        {
            get
            {
                return this._FP;
            }
            set
            {
                this.SetProperty(ref this._FP, value);
            }
        }
        /// <summary>
        /// Read by FQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FQ;
        public ExcelCell FQ
        {
            get
            {
                return this._FQ;
            }
            set
            {
                this.SetProperty(ref this._FQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FR's setter for the label "FR".
        /// </summary>
        private ExcelCell _FR;
        public ExcelCell FR
        {
            get
            {
                return this._FR;
            }
            set
            {
                this.SetProperty(ref this._FR, value);
            }
        }
        /// <summary>
        /// Backing field for FS, at its default until FS's setter runs.
        /// </summary>
        private ExcelCell _FS;
        public ExcelCell FS
        {
            get
            {
                return this._FS;
            }
            set
            {
                this.SetProperty(ref this._FS, value);
            }
        }
        /// <summary>
        /// Read by FT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FT;
        public ExcelCell FT
        {
            get
            {
                return this._FT;
            }
            set
            {
                this.SetProperty(ref this._FT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FU's setter for the label "FU".
        /// </summary>
        private ExcelCell _FU;
        public ExcelCell FU
        {
            get
            {
                return this._FU;
            }
            set
            {
                this.SetProperty(ref this._FU, value);
            }
        }
        /// <summary>
        /// Backing field for FV, at its default until FV's setter runs.
        /// </summary>
        private ExcelCell _FV;
        public ExcelCell FV
        {
            get
            {
                return this._FV;
            }
            set
            {
                this.SetProperty(ref this._FV, value);
            }
        }
        /// <summary>
        /// Read by FW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FW;
        public ExcelCell FW
        {
            get
            {
                return this._FW;
            }
            set
            {
                this.SetProperty(ref this._FW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through FX's setter for the label "FX".
        /// </summary>
        private ExcelCell _FX;
        public ExcelCell FX
        {
            get
            {
                return this._FX;
            }
            set
            {
                this.SetProperty(ref this._FX, value);
            }
        }
        /// <summary>
        /// Backing field for FY, at its default until FY's setter runs.
        /// </summary>
        private ExcelCell _FY;
        public ExcelCell FY
        {
            get
            {
                return this._FY;
            }
            set
            {
                this.SetProperty(ref this._FY, value);
            }
        }
        /// <summary>
        /// Read by FZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _FZ;
        public ExcelCell FZ
        {
            get
            {
                return this._FZ;
            }
            set
            {
                this.SetProperty(ref this._FZ, value);
            }
        }
        /// <summary>
        /// Backing field for GA, at its default until GA's setter runs.
        /// </summary>
        private ExcelCell _GA;
        public ExcelCell GA
        {
            get
            {
                return this._GA;
            }
            set
            {
                this.SetProperty(ref this._GA, value);
            }
        }
        /// <summary>
        /// Read by GB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GB;
        public ExcelCell GB
        {
            get
            {
                return this._GB;
            }
            set
            {
                this.SetProperty(ref this._GB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GC's setter for the label "GC".
        /// </summary>
        private ExcelCell _GC;
        public ExcelCell GC
        {
            get
            {
                return this._GC;
            }
            set
            {
                this.SetProperty(ref this._GC, value);
            }
        }
        /// <summary>
        /// Backing field for GD, at its default until GD's setter runs.
        /// </summary>
        private ExcelCell _GD;
        public ExcelCell GD
        {
            get
            {
                return this._GD;
            }
            set
            {
                this.SetProperty(ref this._GD, value);
            }
        }
        /// <summary>
        /// Read by GE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GE;
        public ExcelCell GE
        {
            get
            {
                return this._GE;
            }
            set
            {
                this.SetProperty(ref this._GE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GF's setter for the label "GF".
        /// </summary>
        private ExcelCell _GF;
        public ExcelCell GF
        {
            get
            {
                return this._GF;
            }
            set
            {
                this.SetProperty(ref this._GF, value);
            }
        }
        /// <summary>
        /// Backing field for GG, at its default until GG's setter runs.
        /// </summary>
        private ExcelCell _GG;
        public ExcelCell GG
        {
            get
            {
                return this._GG;
            }
            set
            {
                this.SetProperty(ref this._GG, value);
            }
        }
        /// <summary>
        /// Read by GH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GH;
        public ExcelCell GH
        {
            get
            {
                return this._GH;
            }
            set
            {
                this.SetProperty(ref this._GH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GI's setter for the label "GI".
        /// </summary>
        private ExcelCell _GI;
        public ExcelCell GI
        {
            get
            {
                return this._GI;
            }
            set
            {
                this.SetProperty(ref this._GI, value);
            }
        }
        /// <summary>
        /// Backing field for GJ, at its default until GJ's setter runs.
        /// </summary>
        private ExcelCell _GJ;
        public ExcelCell GJ
        {
            get
            {
                return this._GJ;
            }
            set
            {
                this.SetProperty(ref this._GJ, value);
            }
        }
        /// <summary>
        /// Read by GK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GK;
        public ExcelCell GK
        {
            get
            {
                return this._GK;
            }
            set
            {
                this.SetProperty(ref this._GK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GL's setter for the label "GL".
        /// </summary>
        private ExcelCell _GL;
        public ExcelCell GL
        {
            get
            {
                return this._GL;
            }
            set
            {
                this.SetProperty(ref this._GL, value);
            }
        }
        /// <summary>
        /// Backing field for GM, at its default until GM's setter runs.
        /// </summary>
        private ExcelCell _GM;
        public ExcelCell GM
        {
            get
            {
                return this._GM;
            }
            set
            {
                this.SetProperty(ref this._GM, value);
            }
        }
        /// <summary>
        /// Read by GN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GN;
        public ExcelCell GN
        {
            get
            {
                return this._GN;
            }
            set
            {
                this.SetProperty(ref this._GN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GO's setter for the label "GO".
        /// </summary>
        private ExcelCell _GO;
        public ExcelCell GO
        {
            get
            {
                return this._GO;
            }
            set
            {
                this.SetProperty(ref this._GO, value);
            }
        }
        /// <summary>
        /// Backing field for GP, at its default until GP's setter runs.
        /// </summary>
        private ExcelCell _GP;
        public ExcelCell GP
        {
            get
            {
                return this._GP;
            }
            set
            {
                this.SetProperty(ref this._GP, value);
            }
        }
        /// <summary>
        /// Read by GQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GQ;
        public ExcelCell GQ
        {
            get
            {
                return this._GQ;
            }
            set
            {
                this.SetProperty(ref this._GQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GR's setter for the label "GR".
        /// </summary>
        private ExcelCell _GR;
        public ExcelCell GR
        {
            get
            {
                return this._GR;
            }
            set
            {
                this.SetProperty(ref this._GR, value);
            }
        }
        /// <summary>
        /// Backing field for GS, at its default until GS's setter runs.
        /// </summary>
        private ExcelCell _GS;
        public ExcelCell GS
        {
            get
            {
                return this._GS;
            }
            set
            {
                this.SetProperty(ref this._GS, value);
            }
        }
        /// <summary>
        /// Read by GT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GT;
        public ExcelCell GT
        {
            get
            {
                return this._GT;
            }
            set
            {
                this.SetProperty(ref this._GT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GU's setter for the label "GU".
        /// </summary>
        private ExcelCell _GU;
        public ExcelCell GU
        {
            get
            {
                return this._GU;
            }
            set
            {
                this.SetProperty(ref this._GU, value);
            }
        }
        /// <summary>
        /// Backing field for GV, at its default until GV's setter runs.
        /// </summary>
        private ExcelCell _GV;
        public ExcelCell GV
        {
            get
            {
                return this._GV;
            }
            set
            {
                this.SetProperty(ref this._GV, value);
            }
        }
        /// <summary>
        /// Read by GW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GW;
        public ExcelCell GW
        {
            get
            {
                return this._GW;
            }
            set
            {
                this.SetProperty(ref this._GW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through GX's setter for the label "GX".
        /// </summary>
        private ExcelCell _GX;
        public ExcelCell GX
        {
            get
            {
                return this._GX;
            }
            set
            {
                this.SetProperty(ref this._GX, value);
            }
        }
        /// <summary>
        /// Backing field for GY, at its default until GY's setter runs.
        /// </summary>
        private ExcelCell _GY;
        public ExcelCell GY
        {
            get
            {
                return this._GY;
            }
            set
            {
                this.SetProperty(ref this._GY, value);
            }
        }
        /// <summary>
        /// Read by GZ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _GZ;
        public ExcelCell GZ
        {
            get
            {
                return this._GZ;
            }
            set
            {
                this.SetProperty(ref this._GZ, value);
            }
        }
        /// <summary>
        /// Backing field for HA, at its default until HA's setter runs.
        /// </summary>
        private ExcelCell _HA;
        public ExcelCell HA
        {
            get
            {
                return this._HA;
            }
            set
            {
                this.SetProperty(ref this._HA, value);
            }
        }
        /// <summary>
        /// Read by HB's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HB;
        public ExcelCell HB
        {
            get
            {
                return this._HB;
            }
            set
            {
                this.SetProperty(ref this._HB, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HC's setter for the label "HC".
        /// </summary>
        private ExcelCell _HC;
        public ExcelCell HC
        {
            get
            {
                return this._HC;
            }
            set
            {
                this.SetProperty(ref this._HC, value);
            }
        }
        /// <summary>
        /// Backing field for HD, at its default until HD's setter runs.
        /// </summary>
        private ExcelCell _HD;
        public ExcelCell HD
        {
            get
            {
                return this._HD;
            }
            set
            {
                this.SetProperty(ref this._HD, value);
            }
        }
        /// <summary>
        /// Read by HE's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HE;
        public ExcelCell HE
        {
            get
            {
                return this._HE;
            }
            set
            {
                this.SetProperty(ref this._HE, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HF's setter for the label "HF".
        /// </summary>
        private ExcelCell _HF;
        public ExcelCell HF
        {
            get
            {
                return this._HF;
            }
            set
            {
                this.SetProperty(ref this._HF, value);
            }
        }
        /// <summary>
        /// Backing field for HG, at its default until HG's setter runs.
        /// </summary>
        private ExcelCell _HG;
        public ExcelCell HG
        {
            get
            {
                return this._HG;
            }
            set
            {
                this.SetProperty(ref this._HG, value);
            }
        }
        /// <summary>
        /// Read by HH's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HH;
        public ExcelCell HH
        {
            get
            {
                return this._HH;
            }
            set
            {
                this.SetProperty(ref this._HH, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HI's setter for the label "HI".
        /// </summary>
        private ExcelCell _HI;
        public ExcelCell HI
        {
            get
            {
                return this._HI;
            }
            set
            {
                this.SetProperty(ref this._HI, value);
            }
        }
        /// <summary>
        /// Backing field for HJ, at its default until HJ's setter runs.
        /// </summary>
        private ExcelCell _HJ;
        public ExcelCell HJ
        {
            get
            {
                return this._HJ;
            }
            set
            {
                this.SetProperty(ref this._HJ, value);
            }
        }
        /// <summary>
        /// Read by HK's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HK;
        public ExcelCell HK
        {
            get
            {
                return this._HK;
            }
            set
            {
                this.SetProperty(ref this._HK, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HL's setter for the label "HL".
        /// </summary>
        private ExcelCell _HL;
        public ExcelCell HL
        {
            get
            {
                return this._HL;
            }
            set
            {
                this.SetProperty(ref this._HL, value);
            }
        }
        /// <summary>
        /// Backing field for HM, at its default until HM's setter runs.
        /// </summary>
        private ExcelCell _HM;
        public ExcelCell HM
        {
            get
            {
                return this._HM;
            }
            set
            {
                this.SetProperty(ref this._HM, value);
            }
        }
        /// <summary>
        /// Read by HN's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HN;
        public ExcelCell HN
        {
            get
            {
                return this._HN;
            }
            set
            {
                this.SetProperty(ref this._HN, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HO's setter for the label "HO".
        /// </summary>
        private ExcelCell _HO;
        public ExcelCell HO
        {
            get
            {
                return this._HO;
            }
            set
            {
                this.SetProperty(ref this._HO, value);
            }
        }
        /// <summary>
        /// Backing field for HP, at its default until HP's setter runs.
        /// </summary>
        private ExcelCell _HP;
        public ExcelCell HP
        {
            get
            {
                return this._HP;
            }
            set
            {
                this.SetProperty(ref this._HP, value);
            }
        }
        /// <summary>
        /// Read by HQ's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HQ;
        public ExcelCell HQ
        {
            get
            {
                return this._HQ;
            }
            set
            {
                this.SetProperty(ref this._HQ, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HR's setter for the label "HR".
        /// </summary>
        private ExcelCell _HR;
        public ExcelCell HR
        {
            get
            {
                return this._HR;
            }
            set
            {
                this.SetProperty(ref this._HR, value);
            }
        }
        /// <summary>
        /// Backing field for HS, at its default until HS's setter runs.
        /// </summary>
        private ExcelCell _HS;
        public ExcelCell HS
        {
            get
            {
                return this._HS;
            }
            set
            {
                this.SetProperty(ref this._HS, value);
            }
        }
        /// <summary>
        /// Read by HT's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HT;
        public ExcelCell HT
        {
            get
            {
                return this._HT;
            }
            set
            {
                this.SetProperty(ref this._HT, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HU's setter for the label "HU".
        /// </summary>
        private ExcelCell _HU;
        public ExcelCell HU
        {
            get
            {
                return this._HU;
            }
            set
            {
                this.SetProperty(ref this._HU, value);
            }
        }
        /// <summary>
        /// Backing field for HV, at its default until HV's setter runs.
        /// </summary>
        private ExcelCell _HV;
        public ExcelCell HV
        {
            get
            {
                return this._HV;
            }
            set
            {
                this.SetProperty(ref this._HV, value);
            }
        }
        /// <summary>
        /// Read by HW's getter and written through SetProperty in its setter.
        /// </summary>
        private ExcelCell _HW;
        public ExcelCell HW
        {
            get
            {
                return this._HW;
            }
            set
            {
                this.SetProperty(ref this._HW, value);
            }
        }
        /// <summary>
        /// Storage that SetValue reaches through HX's setter for the label "HX".
        /// </summary>
        private ExcelCell _HX;
        public ExcelCell HX
        {
            get
            {
                return this._HX;
            }
            set
            {
                this.SetProperty(ref this._HX, value);
            }
        }
        /// <summary>
        /// Backing field for HY, at its default until HY's setter runs.
        /// </summary>
        private ExcelCell _HY;
        public ExcelCell HY
        {
            get
            {
                return this._HY;
            }
            set
            {
                this.SetProperty(ref this._HY, value);
            }
        }
        /// <summary>
        /// Backing field for HZ, the 234th and last column; nothing in this class stores anything
        /// for a label beyond it.
        /// </summary>
        private ExcelCell _HZ;
        public ExcelCell HZ
        {
            get
            {
                // Reads _HZ without the this prefix, which names the same field that the other
                // getters reach through this.
                return _HZ;
            }
            set
            {
                this.SetProperty(ref this._HZ, value);
            }
        }
    }
}
