using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System;
using System.Linq;
using Peaks_LightColorApplication.Properties;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Turns colour-meter readings into display values: differences or ratios against stored
    /// references, conversions between colour spaces and luminance units, and flags for values
    /// beyond the display and measuring limits. float.MaxValue marks "no data" and -float.MaxValue
    /// marks "not yet measured" throughout, so any result equal to either must not be shown as a
    /// number.
    /// </summary>
    public sealed class DisplayValueConversion
    {
        /// <summary>
        /// Converter Fl
        /// </summary>
        private const double ConverterFl = 0.2918635;

        /// <summary>
        /// Tcpの Minimum値
        /// </summary>
        private const double TcpMin = 1563;

        /// <summary>
        /// Tcpの Max値
        /// </summary>
        private const double TcpMax = 100000;

        /// <summary>
        /// Float Max値
        /// </summary>
        private const double FltMax = float.MaxValue;

        /// <summary>
        /// Float Min値
        /// </summary>
        private const double FltMin = -float.MaxValue;

        /// <summary>
        /// データ無しFlag
        /// </summary>
        private const double DataNone = float.MaxValue;

        /// <summary>
        /// 未測定Flag
        /// </summary>
        private const double DataNotyet = -float.MaxValue;

        /// <summary>
        /// Dwl変換範囲(Degree2)の最小値
        /// </summary>
        private const int DwlDeg02Min = 360;

        /// <summary>
        /// Dwl変換範囲(Degree2)の最大値
        /// </summary>
        private const int DwlDeg02Max = 699;

        /// <summary>
        /// Dwl変換範囲(Degree10)の最小値
        /// </summary>
        private const int DwlDeg10Min = 360;

        /// <summary>
        /// Dwl変換範囲(Degree10)の最大値
        /// </summary>
        private const int DwlDeg10Max = 701;

        /// <summary>
        /// テーブルINDEX最大値
        /// </summary>
        private const int TableIdxMax = 341;

        /// <summary>
        /// テーブルSIZE
        /// </summary>
        private const int TableSize = 342;

        /// <summary>
        /// 演算に使用するIndex
        /// </summary>
        private const int TableIdx550nm = 190;

        /// <summary>
        /// Degree2テーブルIndex最大値
        /// </summary>
        private const int IdxDeg02Max = 339;

        /// <summary>
        /// Degree10テーブルIndex最大値
        /// </summary>
        private const int IdxDeg10Max = 341;

        /// <summary>
        /// ゼロ判定値
        /// </summary>
        private const double Zero = double.Epsilon;

        #region メンバ変数
        /// <summary>
        /// テーブルデータ用
        /// Degreeʷ2°
        /// </summary>
        private TcpListTable[] tableTcp02 =
        new TcpListTable[]{
		/*	    No   NM     CX        Cy        TcpMs          */
		new TcpListTable(1,  0,    0.180046,  0.263577,  -4.09562 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(2,  10,   0.180638,  0.265948,  -3.91330 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(3,  20,   0.181309,  0.268506,  -3.71055 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(4,  30,   0.182067,  0.271236,  -3.49513 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(5,  40,   0.182919,  0.274118,  -3.27420 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(6,  50,   0.183872,  0.277131,  -3.05386 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(7,  60,   0.184932,  0.280251,  -2.83890 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(8,  70,   0.186103,  0.283452,  -2.63279 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(9,  80,   0.187389,  0.286709,  -2.43778 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(10, 90,   0.188792,  0.289997,  -2.25517 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(11, 100,  0.190312,  0.293293,  -2.08544 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(12, 110,  0.191949,  0.296575,  -1.92856 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(13, 120,  0.193701,  0.299825,  -1.78409 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(14, 130,  0.195566,  0.303025,  -1.65136 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(15, 140,  0.197540,  0.306162,  -1.52956 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(16, 150,  0.199619,  0.309223,  -1.41784 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(17, 160,  0.201799,  0.312199,  -1.31534 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(18, 170,  0.204074,  0.315083,  -1.22121 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(19, 180,  0.206440,  0.317868,  -1.13468 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(20, 190,  0.208891,  0.320550,  -1.05503 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(21, 200,  0.211423,  0.323126,  -0.981592 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(22, 210,  0.214030,  0.325595,  -0.913771 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(23, 220,  0.216706,  0.327956,  -0.851035 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(24, 230,  0.219449,  0.330208,  -0.792904 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(25, 240,  0.222251,  0.332354,  -0.738952 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(26, 250,  0.225110,  0.334393,  -0.688801 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(27, 260,  0.228020,  0.336329,  -0.642113 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(28, 270,  0.230978,  0.338163,  -0.598586 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(29, 280,  0.233979,  0.339897,  -0.557953 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(30, 290,  0.237020,  0.341536,  -0.519975 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(31, 300,  0.240097,  0.343080,  -0.484439 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(32, 310,  0.243206,  0.344534,  -0.451151 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(33, 320,  0.246345,  0.345901,  -0.419941 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(34, 330,  0.249511,  0.347183,  -0.390652 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(35, 340,  0.252699,  0.348384,  -0.363145 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(36, 350,  0.255909,  0.349508,  -0.337292 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(37, 360,  0.259136,  0.350557,  -0.312978 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(38, 370,  0.262379,  0.351534,  -0.290097 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(39, 380,  0.265635,  0.352443,  -0.268554 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(40, 390,  0.268902,  0.353287,  -0.248261 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(41, 400,  0.272179,  0.354069,  -0.229137 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(42, 410,  0.275462,  0.354791,  -0.211108 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(43, 420,  0.278750,  0.355457,  -0.194104 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(44, 430,  0.282042,  0.356070,  -0.178063 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(45, 440,  0.285335,  0.356631,  -0.162926 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(46, 450,  0.288629,  0.357144,  -0.148638 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(47, 460,  0.291922,  0.357611,  -0.135149 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(48, 470,  0.295211,  0.358034,  -0.122412 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(49, 480,  0.298497,  0.358417,  -0.110382 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(50, 490,  0.301778,  0.358760,  -0.099019 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(51, 500,  0.305053,  0.359066,  -0.088284 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(52, 510,  0.308320,  0.359338,  -0.078141 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(53, 520,  0.311579,  0.359577,  -0.068557 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(54, 530,  0.314829,  0.359785,  -0.059499 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(55, 540,  0.318068,  0.359964,  -0.050939 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(56, 550,  0.321297,  0.360115,  -0.042848 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(57, 560,  0.324514,  0.360240,  -0.035200 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(58, 570,  0.327718,  0.360342,  -0.027970 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(59, 580,  0.330909,  0.360420,  -0.021135 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(60, 590,  0.334087,  0.360477,  -0.014673 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(61, 600,  0.337250,  0.360513,  -0.008564 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(62, 610,  0.340397,  0.360531,  -0.002787 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(63, 620,  0.343530,  0.360531,   0.002674 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(64, 630,  0.346646,  0.360515,   0.007839 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
		new TcpListTable(65, 640,  0.349746,  0.360483,   0.012722 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
	};

    /// <summary>
    /// テーブルデータ用
    /// Degreeʷ10°
    /// </summary>
    private TcpListTable[] tableTcp10 =
        new TcpListTable[]{
        /*	    No   NM     CX        Cy        TcpMs          */
        new TcpListTable( 1, 0,   0.177107,  0.265867,  -3.15533 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 2, 10,  0.177827,  0.268099,  -3.03964 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 3, 20,  0.178639,  0.270513,  -2.90878 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 4, 30,  0.179549,  0.273096,  -2.76719 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 5, 40,  0.180564,  0.275829,  -2.61925 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 6, 50,  0.181691,  0.278693,  -2.46889 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 7, 60,  0.182933,  0.281666,  -2.31943 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 8, 70,  0.184295,  0.284723,  -2.17348 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 9, 80,  0.185779,  0.287842,  -2.03296 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 10,90,  0.187385,  0.290998,  -1.89913 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 11, 100, 0.189114,  0.294169,  -1.77276 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 12, 110, 0.190963,  0.297335,  -1.65419 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 13, 120, 0.192929,  0.300477,  -1.54345 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 14, 130, 0.195010,  0.303579,  -1.44035 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 15, 140, 0.197200,  0.306626,  -1.34456 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 16, 150, 0.199494,  0.309607,  -1.25566 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 17, 160, 0.201888,  0.312511,  -1.17318 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 18, 170, 0.204374,  0.315331,  -1.09665 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 19, 180, 0.206948,  0.318061,  -1.02560 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 20, 190, 0.209603,  0.320695,  -0.959586 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 21, 200, 0.212334,  0.323230,  -0.898173 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 22, 210, 0.215135,  0.325664,  -0.840974 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 23, 220, 0.217999,  0.327996,  -0.787631 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 24, 230, 0.220923,  0.330225,  -0.737818 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 25, 240, 0.223900,  0.332351,  -0.691238 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 26, 250, 0.226926,  0.334376,  -0.647626 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 27, 260, 0.229996,  0.336300,  -0.606741 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 28, 270, 0.233104,  0.338126,  -0.568368 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 29, 280, 0.236247,  0.339855,  -0.532312 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 30, 290, 0.239421,  0.341490,  -0.498399 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 31, 300, 0.242622,  0.343034,  -0.466469 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 32, 310, 0.245845,  0.344489,  -0.436382 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 33, 320, 0.249088,  0.345857,  -0.408008 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 34, 330, 0.252348,  0.347143,  -0.381230 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 35, 340, 0.255620,  0.348349,  -0.355941 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 36, 350, 0.258902,  0.349477,  -0.332045 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 37, 360, 0.262191,  0.350532,  -0.309452 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 38, 370, 0.265486,  0.351516,  -0.288082 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 39, 380, 0.268782,  0.352432,  -0.267860 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 40, 390, 0.272079,  0.353283,  -0.248717 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 41, 400, 0.275373,  0.354072,  -0.230590 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 42, 410, 0.278663,  0.354802,  -0.213420 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 43, 420, 0.281948,  0.355476,  -0.197152 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 44, 430, 0.285224,  0.356097,  -0.181736 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 45, 440, 0.288492,  0.356667,  -0.167124 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 46, 450, 0.291748,  0.357188,  -0.153273 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 47, 460, 0.294993,  0.357664,  -0.140141 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 48, 470, 0.298224,  0.358097,  -0.127690 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 49, 480, 0.301441,  0.358488,  -0.115883 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 50, 490, 0.304642,  0.358841,  -0.104686 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 51, 500, 0.307827,  0.359157,  -0.094068 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 52, 510, 0.310994,  0.359439,  -0.083997 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 53, 520, 0.314142,  0.359689,  -0.074446 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 54, 530, 0.317272,  0.359907,  -0.065388 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 55, 540, 0.320382,  0.360097,  -0.056798 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 56, 550, 0.323471,  0.360260,  -0.048650 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 57, 560, 0.326539,  0.360397,  -0.040924 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 58, 570, 0.329586,  0.360511,  -0.033596 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 59, 580, 0.332611,  0.360602,  -0.026647 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 60, 590, 0.335614,  0.360672,  -0.020058 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 61, 600, 0.338593,  0.360722,  -0.013809 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 62, 610, 0.341550,  0.360754,  -0.007885 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 63, 620, 0.344483,  0.360769,  -0.002267 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 64, 630, 0.347393,  0.360768,  0.003059 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
        new TcpListTable( 65, 640, 0.350279,  0.360752,  0.008108 ),/* m    u    v         ΔUV   ΔUV/Micro-Kelvin */
    };

    /// <summary>
    /// 読み出し用ﾊﾞﾃｲﾃﾞｰﾀ
    /// Degreeʷ2°
    /// </summary>
    private Chromaticity[] locus02 = new Chromaticity[TableSize] {
	/* x,y/Sum */
	new Chromaticity(0.17556023175572394, 0.005293837011448581), /*T355Nm 360nm*/
	new Chromaticity(0.17548252771040712, 0.005286339105915228), /*T356Nm 361nm*/
	new Chromaticity(0.17540002235668423, 0.005278642043109337), /*T357Nm 362nm*/
	new Chromaticity(0.17531704945860155, 0.005270968794234628), /*T358Nm 363nm*/
	new Chromaticity(0.17523673946388638, 0.005263493922754806), /*T359Nm 364nm*/
	new Chromaticity(0.17516121850626198, 0.0052563459151060525), /*T360Nm 365nm*/
	new Chromaticity(0.17508779416112466, 0.005246844527660199), /*T361Nm 366nm*/
	new Chromaticity(0.17501493886791336, 0.005235570328668279), /*T362Nm 367nm*/
	new Chromaticity(0.1749451894386677, 0.00522615691108036), /*T363Nm 368nm*/
	new Chromaticity(0.17488012477884163, 0.005220784940179196), /*T364Nm 369nm*/
	new Chromaticity(0.1748206076796346, 0.005220600937938473), /*T365Nm 370nm*/
	new Chromaticity(0.17477025221391806, 0.005228667216721078), /*T366Nm 371nm*/
	new Chromaticity(0.17472203667371064, 0.005237520177236351), /*T367Nm 372nm*/
	new Chromaticity(0.17466536795095375, 0.005236160663248458), /*T368Nm 373nm*/
	new Chromaticity(0.1745950502659629, 0.005218322252539511), /*T369Nm 374nm*/
	new Chromaticity(0.17450972086916008, 0.005181639770144154), /*T370Nm 375nm*/
	new Chromaticity(0.17440924935185756, 0.005126760897680825), /*T371Nm 376nm*/
	new Chromaticity(0.17430845822378607, 0.005067592520241348), /*T372Nm 377nm*/
	new Chromaticity(0.17422177205816083, 0.0050170315362968974), /*T373Nm 378nm*/
	new Chromaticity(0.17415559435327255, 0.004981444910892794), /*T374Nm 379nm*/
	new Chromaticity(0.17411223442634155, 0.004963725981452719), /*T375Nm 380nm*/
	new Chromaticity(0.17408830716741047, 0.004963600065293691), /*T376Nm 381nm*/
	new Chromaticity(0.17407259090153565, 0.004972542618228018), /*T377Nm 382nm*/
	new Chromaticity(0.17405702429278583, 0.004982036139095433), /*T378Nm 383nm*/
	new Chromaticity(0.17403627060995994, 0.004985961428622479), /*T379Nm 384nm*/
	new Chromaticity(0.17400791751588912, 0.004980548622995037), /*T380Nm 385nm*/
	new Chromaticity(0.17397192975468706, 0.004964083095970959), /*T381Nm 386nm*/
	new Chromaticity(0.17393167859630537, 0.004943406649430398), /*T382Nm 387nm*/
	new Chromaticity(0.17388903577709977, 0.004926048510750109), /*T383Nm 388nm*/
	new Chromaticity(0.1738452561671108, 0.004916093070906835), /*T384Nm 389nm*/
	new Chromaticity(0.17380077262082802, 0.004915411905373406), /*T385Nm 390nm*/
	new Chromaticity(0.17375443804717275, 0.004924853695353229), /*T386Nm 391nm*/
	new Chromaticity(0.17370535274904986, 0.0049370983710951685), /*T387Nm 392nm*/
	new Chromaticity(0.17365518940045263, 0.004943790983320863), /*T388Nm 393nm*/
	new Chromaticity(0.1736060182169068, 0.004939895271109254), /*T389Nm 394nm*/
	new Chromaticity(0.17355990652721373, 0.004923202577307893), /*T390Nm 395nm*/
	new Chromaticity(0.17351444974222444, 0.004895446713123585), /*T391Nm 396nm*/
	new Chromaticity(0.17346849820043092, 0.00486457913883596), /*T392Nm 397nm*/
	new Chromaticity(0.17342366622583322, 0.0048363121222105634), /*T393Nm 398nm*/
	new Chromaticity(0.17337999601685736, 0.004813338323845872), /*T394Nm 399nm*/
	new Chromaticity(0.17333686548078087, 0.004796743447266892), /*T395Nm 400nm*/
	new Chromaticity(0.17329128565876098, 0.004785845648145385), /*T396Nm 401nm*/
	new Chromaticity(0.17323792045311176, 0.0047788879322168635), /*T397Nm 402nm*/
	new Chromaticity(0.1731742387762352, 0.004775130799835239), /*T398Nm 403nm*/
	new Chromaticity(0.17310101220851534, 0.004774030674490747), /*T399Nm 404nm*/
	new Chromaticity(0.17302096545549503, 0.004775050361859285), /*T400Nm 405nm*/
	new Chromaticity(0.17293425685085945, 0.004781147171781466), /*T401Nm 406nm*/
	new Chromaticity(0.17284275613534886, 0.004790792949067051), /*T402Nm 407nm*/
	new Chromaticity(0.1727511526033473, 0.004798762099263136), /*T403Nm 408nm*/
	new Chromaticity(0.1726621055812224, 0.004802084356321948), /*T404Nm 409nm*/
	new Chromaticity(0.17257655084880216, 0.004799301919720767), /*T405Nm 410nm*/
	new Chromaticity(0.1724894773818017, 0.004795254364401204), /*T406Nm 411nm*/
	new Chromaticity(0.1723956033841732, 0.004796118588934909), /*T407Nm 412nm*/
	new Chromaticity(0.17229600175501908, 0.004802629473471271), /*T408Nm 413nm*/
	new Chromaticity(0.17219236036195854, 0.004814885214020498), /*T409Nm 414nm*/
	new Chromaticity(0.17208663075524816, 0.004832524218039946), /*T410Nm 415nm*/
	new Chromaticity(0.17198244593822173, 0.004855010168564458), /*T411Nm 416nm*/
	new Chromaticity(0.17187101944567443, 0.004888531921512109), /*T412Nm 417nm*/
	new Chromaticity(0.1717412137057366, 0.004939332456616872), /*T413Nm 418nm*/
	new Chromaticity(0.1715872393648468, 0.005010344206839238), /*T414Nm 419nm*/
	new Chromaticity(0.17140743386310878, 0.005102170973749331), /*T415Nm 420nm*/
	new Chromaticity(0.17120611346159365, 0.005211257776698136), /*T416Nm 421nm*/
	new Chromaticity(0.17099257422180436, 0.005333907762015818), /*T417Nm 422nm*/
	new Chromaticity(0.17077059636790887, 0.005470121247497837), /*T418Nm 423nm*/
	new Chromaticity(0.17054066192352893, 0.005620969933474621), /*T419Nm 424nm*/
	new Chromaticity(0.17030098877973635, 0.005788504996470994), /*T420Nm 425nm*/
	new Chromaticity(0.17005015866814935, 0.005973895107891071), /*T421Nm 426nm*/
	new Chromaticity(0.16978586875086982, 0.006176807488159487), /*T422Nm 427nm*/
	new Chromaticity(0.16950460253225408, 0.0063980369068780294), /*T423Nm 428nm*/
	new Chromaticity(0.16920292171212717, 0.006638705918387436), /*T424Nm 429nm*/
	new Chromaticity(0.16887752067098924, 0.006900243887930522), /*T425Nm 430nm*/
	new Chromaticity(0.1685246603442488, 0.0071840438880237485), /*T426Nm 431nm*/
	new Chromaticity(0.1681461454615307, 0.0074906796663236274), /*T427Nm 432nm*/
	new Chromaticity(0.16774621982653679, 0.00782081848842158), /*T428Nm 433nm*/
	new Chromaticity(0.16732832574459608, 0.008175399675001242), /*T429Nm 434nm*/
	new Chromaticity(0.16689529035208048, 0.008555606360818981), /*T430Nm 435nm*/
	new Chromaticity(0.16644632713500276, 0.0089644004177575), /*T431Nm 436nm*/
	new Chromaticity(0.16597675823065589, 0.009401716226868754), /*T432Nm 437nm*/
	new Chromaticity(0.16548329901146577, 0.009864680972345932), /*T433Nm 438nm*/
	new Chromaticity(0.16496266372025936, 0.010350743541482398), /*T434Nm 439nm*/
	new Chromaticity(0.16441175637527497, 0.01085755827676388), /*T435Nm 440nm*/
	new Chromaticity(0.16382843276160772, 0.011384865615964085), /*T436Nm 441nm*/
	new Chromaticity(0.16320989595442198, 0.011937385814567738), /*T437Nm 442nm*/
	new Chromaticity(0.16255213950679903, 0.012520029917585367), /*T438Nm 443nm*/
	new Chromaticity(0.16185143806508925, 0.01313730709543402), /*T439Nm 444nm*/
	new Chromaticity(0.16110457958027455, 0.013793358821732408), /*T440Nm 445nm*/
	new Chromaticity(0.16030959501938935, 0.014491378166333682), /*T441Nm 446nm*/
	new Chromaticity(0.15946594575801773, 0.015232064643725285), /*T442Nm 447nm*/
	new Chromaticity(0.15857311107590655, 0.01601515641558877), /*T443Nm 448nm*/
	new Chromaticity(0.15763116557826212, 0.0168398709715094), /*T444Nm 449nm*/
	new Chromaticity(0.15664093257730707, 0.017704804990891342), /*T445Nm 450nm*/
	new Chromaticity(0.1556050955827476, 0.018608606524007223), /*T446Nm 451nm*/
	new Chromaticity(0.15452461249468066, 0.019555697804539564), /*T447Nm 452nm*/
	new Chromaticity(0.15339722933643224, 0.020553733529856944), /*T448Nm 453nm*/
	new Chromaticity(0.1522192362282525, 0.02161171102090214), /*T449Nm 454nm*/
	new Chromaticity(0.15098540837597121, 0.022740193291642983), /*T450Nm 455nm*/
	new Chromaticity(0.14969056475871326, 0.023950330195758446), /*T451Nm 456nm*/
	new Chromaticity(0.1483368170679487, 0.025247398431728255), /*T452Nm 457nm*/
	new Chromaticity(0.1469282265013757, 0.0266351858576878), /*T453Nm 458nm*/
	new Chromaticity(0.14546837177852154, 0.028118433329704512), /*T454Nm 459nm*/
	new Chromaticity(0.14396039603960395, 0.0297029702970297), /*T455Nm 460nm*/
	new Chromaticity(0.14240509019010106, 0.031393583986229545), /*T456Nm 461nm*/
	new Chromaticity(0.1407956466645903, 0.03321315460626004), /*T457Nm 462nm*/
	new Chromaticity(0.13912068242657052, 0.035200572826801745), /*T458Nm 463nm*/
	new Chromaticity(0.13736375793511826, 0.03740309044363408), /*T459Nm 464nm*/
	new Chromaticity(0.13550267119961146, 0.039879121472127785), /*T460Nm 465nm*/
	new Chromaticity(0.13350934095590797, 0.0426923900105262), /*T461Nm 466nm*/
	new Chromaticity(0.13137063523557516, 0.04587597522254733), /*T462Nm 467nm*/
	new Chromaticity(0.12908578655718694, 0.04944981065973488), /*T463Nm 468nm*/
	new Chromaticity(0.12666215697700947, 0.05342591977304972), /*T464Nm 469nm*/
	new Chromaticity(0.12411847672778563, 0.05780251337374046), /*T465Nm 470nm*/
	new Chromaticity(0.12146858391308266, 0.06258767206655327), /*T466Nm 471nm*/
	new Chromaticity(0.11870127645203925, 0.06783044353234861), /*T467Nm 472nm*/
	new Chromaticity(0.11580735876839725, 0.07358070797284144), /*T468Nm 473nm*/
	new Chromaticity(0.11277605484761011, 0.07989582289596087), /*T469Nm 474nm*/
	new Chromaticity(0.10959432361561004, 0.08684251118309423), /*T470Nm 475nm*/
	new Chromaticity(0.10626073531792782, 0.0944860722037205), /*T471Nm 476nm*/
	new Chromaticity(0.10277586294650982, 0.1028637388181517), /*T472Nm 477nm*/
	new Chromaticity(0.0991275999016733, 0.11200703303719517), /*T473Nm 478nm*/
	new Chromaticity(0.09530405621499127, 0.12194486325465793), /*T474Nm 479nm*/
	new Chromaticity(0.09129350700227118, 0.13270204248699016), /*T475Nm 480nm*/
	new Chromaticity(0.08708243172709643, 0.14431658268023254), /*T476Nm 481nm*/
	new Chromaticity(0.08267953448197098, 0.15686595807723955), /*T477Nm 482nm*/
	new Chromaticity(0.07811598573330121, 0.17042048647650457), /*T478Nm 483nm*/
	new Chromaticity(0.07343725990474977, 0.18503188052711952), /*T479Nm 484nm*/
	new Chromaticity(0.06870592129105553, 0.20072321772810223), /*T480Nm 485nm*/
	new Chromaticity(0.06399302368690665, 0.21746760540506083), /*T481Nm 486nm*/
	new Chromaticity(0.05931582798062307, 0.23525374024124548), /*T482Nm 487nm*/
	new Chromaticity(0.054666522876195216, 0.25409559074702476), /*T483Nm 488nm*/
	new Chromaticity(0.05003149705811967, 0.27400180321980216), /*T484Nm 489nm*/
	new Chromaticity(0.04539073467477772, 0.2949759646062875), /*T485Nm 490nm*/
	new Chromaticity(0.040757315336025356, 0.31698108083999443), /*T486Nm 491nm*/
	new Chromaticity(0.03619510915393985, 0.33989993441394173), /*T487Nm 492nm*/
	new Chromaticity(0.03175647037892084, 0.36359769324634267), /*T488Nm 493nm*/
	new Chromaticity(0.027494190534784295, 0.38792132828082937), /*T489Nm 494nm*/
	new Chromaticity(0.023459942547079473, 0.41270347909352056), /*T490Nm 495nm*/
	new Chromaticity(0.019704636302953663, 0.4377558886520738), /*T491Nm 496nm*/
	new Chromaticity(0.016268471267238335, 0.46295450798860593), /*T492Nm 497nm*/
	new Chromaticity(0.013183041153080763, 0.4882070684122802), /*T493Nm 498nm*/
	new Chromaticity(0.010475700683125562, 0.513404245160212), /*T494Nm 499nm*/
	new Chromaticity(0.008168028004667443, 0.5384230705117519), /*T495Nm 500nm*/
	new Chromaticity(0.006284851572640022, 0.5630684563216156), /*T496Nm 501nm*/
	new Chromaticity(0.004875429992690795, 0.5871164380446025), /*T497Nm 502nm*/
	new Chromaticity(0.00398242535235287, 0.6104474976386743), /*T498Nm 503nm*/
	new Chromaticity(0.003636384225452768, 0.6330113827508044), /*T499Nm 504nm*/
	new Chromaticity(0.0038585209003215433, 0.6548231511254019), /*T500Nm 505nm*/
	new Chromaticity(0.004645713232555526, 0.6758984585992526), /*T501Nm 506nm*/
	new Chromaticity(0.006010913071696028, 0.6961200613362059), /*T502Nm 507nm*/
	new Chromaticity(0.007988395828653353, 0.7153415162558308), /*T503Nm 508nm*/
	new Chromaticity(0.010603290554259022, 0.7334129426515559), /*T504Nm 509nm*/
	new Chromaticity(0.013870246085011185, 0.750186428038777), /*T505Nm 510nm*/
	new Chromaticity(0.017766124205862953, 0.7656121544341962), /*T506Nm 511nm*/
	new Chromaticity(0.022244205694743918, 0.7796299232007713), /*T507Nm 512nm*/
	new Chromaticity(0.02727326242017004, 0.7921035028312634), /*T508Nm 513nm*/
	new Chromaticity(0.03282035752221749, 0.8029256729896401), /*T509Nm 514nm*/
	new Chromaticity(0.03885180240320427, 0.8120160213618157), /*T510Nm 515nm*/
	new Chromaticity(0.045327984829413914, 0.819390800456081), /*T511Nm 516nm*/
	new Chromaticity(0.0521766909052169, 0.8251635425825362), /*T512Nm 517nm*/
	new Chromaticity(0.05932553335198714, 0.8294257762965508), /*T513Nm 518nm*/
	new Chromaticity(0.06671588602703456, 0.8322737392838683), /*T514Nm 519nm*/
	new Chromaticity(0.07430242477337497, 0.8338030913402279), /*T515Nm 520nm*/
	new Chromaticity(0.08205339523580654, 0.8340903145049443), /*T516Nm 521nm*/
	new Chromaticity(0.08994173958533608, 0.8332889188959584), /*T517Nm 522nm*/
	new Chromaticity(0.09793975011055606, 0.8315926664987408), /*T518Nm 523nm*/
	new Chromaticity(0.1060211073322406, 0.829178186631099), /*T519Nm 524nm*/
	new Chromaticity(0.11416071960667966, 0.8262069597811889), /*T520Nm 525nm*/
	new Chromaticity(0.12234736703370142, 0.822770399563869), /*T521Nm 526nm*/
	new Chromaticity(0.13054566813839383, 0.8189278529094036), /*T522Nm 527nm*/
	new Chromaticity(0.13870234921423477, 0.8147743825949473), /*T523Nm 528nm*/
	new Chromaticity(0.14677321573836422, 0.8103946065478108), /*T524Nm 529nm*/
	new Chromaticity(0.1547220612157134, 0.8058635454256492), /*T525Nm 530nm*/
	new Chromaticity(0.16253542465545565, 0.8012384804136107), /*T526Nm 531nm*/
	new Chromaticity(0.17023719547892346, 0.7965185422454122), /*T527Nm 532nm*/
	new Chromaticity(0.17784952801174228, 0.7916865790599164), /*T528Nm 533nm*/
	new Chromaticity(0.185390757399363, 0.7867277728206813), /*T529Nm 534nm*/
	new Chromaticity(0.19287609787772117, 0.781629216363077), /*T530Nm 535nm*/
	new Chromaticity(0.20030879814494176, 0.7763994160506198), /*T531Nm 536nm*/
	new Chromaticity(0.20768998966657368, 0.7710547986603241), /*T532Nm 537nm*/
	new Chromaticity(0.21502955000576848, 0.7655950960606106), /*T533Nm 538nm*/
	new Chromaticity(0.22233660375820374, 0.7600199997408362), /*T534Nm 539nm*/
	new Chromaticity(0.22961967264964023, 0.7543290899027437), /*T535Nm 540nm*/
	new Chromaticity(0.23688472059830754, 0.7485244651747747), /*T536Nm 541nm*/
	new Chromaticity(0.24413255647382395, 0.7426139916813725), /*T537Nm 542nm*/
	new Chromaticity(0.2513634088707382, 0.7366055813624447), /*T538Nm 543nm*/
	new Chromaticity(0.25857750845525057, 0.7305066019097471), /*T539Nm 544nm*/
	new Chromaticity(0.26577508497118374, 0.7243239249298065), /*T540Nm 545nm*/
	new Chromaticity(0.2729576035109302, 0.7180621864167896), /*T541Nm 546nm*/
	new Chromaticity(0.2801289424815921, 0.7117247345691927), /*T542Nm 547nm*/
	new Chromaticity(0.2872924090802595, 0.7053162738882826), /*T543Nm 548nm*/
	new Chromaticity(0.2944502808943964, 0.6988420220223807), /*T544Nm 549nm*/
	new Chromaticity(0.3016037993957512, 0.6923077623715742), /*T545Nm 550nm*/
	new Chromaticity(0.30875992309265654, 0.6857120606067403), /*T546Nm 551nm*/
	new Chromaticity(0.3159143944489919, 0.6790634799909295), /*T547Nm 552nm*/
	new Chromaticity(0.323066265382129, 0.6723673979687493), /*T548Nm 553nm*/
	new Chromaticity(0.33021554535689746, 0.6656280254171493), /*T549Nm 554nm*/
	new Chromaticity(0.3373633328508565, 0.6588482901396885), /*T550Nm 555nm*/
	new Chromaticity(0.3445131983554535, 0.652028209217844), /*T551Nm 556nm*/
	new Chromaticity(0.35166441129682047, 0.645172174245398), /*T552Nm 557nm*/
	new Chromaticity(0.35881368668430313, 0.6382873365377527), /*T553Nm 558nm*/
	new Chromaticity(0.36595935734911894, 0.6313790808998491), /*T554Nm 559nm*/
	new Chromaticity(0.3731015438684574, 0.6244508597966612), /*T555Nm 560nm*/
	new Chromaticity(0.3802438354640651, 0.6175021521737047), /*T556Nm 561nm*/
	new Chromaticity(0.38737897795864384, 0.6105418024550163), /*T557Nm 562nm*/
	new Chromaticity(0.3945065487968888, 0.6035713367915974), /*T558Nm 563nm*/
	new Chromaticity(0.40162591883118104, 0.5965924219625618), /*T559Nm 564nm*/
	new Chromaticity(0.4087362557064234, 0.5896068688595312), /*T560Nm 565nm*/
	new Chromaticity(0.41583577470555944, 0.5826179680569763), /*T561Nm 566nm*/
	new Chromaticity(0.42292092670979625, 0.5756306883231875), /*T562Nm 567nm*/
	new Chromaticity(0.42998862651243847, 0.568648891270804), /*T563Nm 568nm*/
	new Chromaticity(0.4370364225938908, 0.5616757740493671), /*T564Nm 569nm*/
	new Chromaticity(0.4440624635823331, 0.5547139028085305), /*T565Nm 570nm*/
	new Chromaticity(0.4510649409507672, 0.547766044129445), /*T566Nm 571nm*/
	new Chromaticity(0.45804066564742263, 0.5408366291644023), /*T567Nm 572nm*/
	new Chromaticity(0.4649863329776333, 0.5339300530568315), /*T568Nm 573nm*/
	new Chromaticity(0.4718987438996681, 0.5270505692192616), /*T569Nm 574nm*/
	new Chromaticity(0.4787747911575837, 0.5202023072114564), /*T570Nm 575nm*/
	new Chromaticity(0.4856115870520913, 0.5133886609615604), /*T571Nm 576nm*/
	new Chromaticity(0.49240498233429586, 0.5066149244209256), /*T572Nm 577nm*/
	new Chromaticity(0.49915066833429805, 0.49988734043830646), /*T573Nm 578nm*/
	new Chromaticity(0.5058452837940215, 0.4932111781075414), /*T574Nm 579nm*/
	new Chromaticity(0.5124863667817968, 0.486590788060857), /*T575Nm 580nm*/
	new Chromaticity(0.5190725104006363, 0.4800286121764474), /*T576Nm 581nm*/
	new Chromaticity(0.5256004889854511, 0.4735273739755289), /*T577Nm 582nm*/
	new Chromaticity(0.5320655991612404, 0.46709136370390947), /*T578Nm 583nm*/
	new Chromaticity(0.5384627619025537, 0.46072525384084173), /*T579Nm 584nm*/
	new Chromaticity(0.5447865055948338, 0.4544341145688359), /*T580Nm 585nm*/
	new Chromaticity(0.5510310502122925, 0.4482245029099745), /*T581Nm 586nm*/
	new Chromaticity(0.5571929060960339, 0.44209913948418994), /*T582Nm 587nm*/
	new Chromaticity(0.563269312373157, 0.43605806173667433), /*T583Nm 588nm*/
	new Chromaticity(0.5692568241247257, 0.43010197360508357), /*T584Nm 589nm*/
	new Chromaticity(0.5751513113651647, 0.4242322349249047), /*T585Nm 590nm*/
	new Chromaticity(0.5809526051609232, 0.4184468798165373), /*T586Nm 591nm*/
	new Chromaticity(0.5866501868908913, 0.41275842119209594), /*T587Nm 592nm*/
	new Chromaticity(0.5922248000709411, 0.40718952858546686), /*T588Nm 593nm*/
	new Chromaticity(0.5976581621052407, 0.40176193497228024), /*T589Nm 594nm*/
	new Chromaticity(0.6029327855757162, 0.3964966335729773), /*T590Nm 595nm*/
	new Chromaticity(0.6080351111322855, 0.3914091517077076), /*T591Nm 596nm*/
	new Chromaticity(0.612976999570812, 0.38648615733169767), /*T592Nm 597nm*/
	new Chromaticity(0.6177787255852829, 0.38170575682850383), /*T593Nm 598nm*/
	new Chromaticity(0.6224592950786233, 0.3770472863807394), /*T594Nm 599nm*/
	new Chromaticity(0.6270365997638725, 0.372491145218418), /*T595Nm 600nm*/
	new Chromaticity(0.6315209428602595, 0.3680260108217914), /*T596Nm 601nm*/
	new Chromaticity(0.6358998195762658, 0.36366540243326684), /*T597Nm 602nm*/
	new Chromaticity(0.6401561595478806, 0.3594277243037844), /*T598Nm 603nm*/
	new Chromaticity(0.6442729606572745, 0.3553313697715927), /*T599Nm 604nm*/
	new Chromaticity(0.6482331060136393, 0.3513949163050217), /*T600Nm 605nm*/
	new Chromaticity(0.6520282357179296, 0.34762796074842345), /*T601Nm 606nm*/
	new Chromaticity(0.6556691792495005, 0.34401829484441604), /*T602Nm 607nm*/
	new Chromaticity(0.6591661346927116, 0.34055322541223254), /*T603Nm 608nm*/
	new Chromaticity(0.6625282220536882, 0.3372209926072129), /*T604Nm 609nm*/
	new Chromaticity(0.6657635762380971, 0.33401065115476053), /*T605Nm 610nm*/
	new Chromaticity(0.6688741436635577, 0.33091855300248674), /*T606Nm 611nm*/
	new Chromaticity(0.6718586671475886, 0.32794707429990366), /*T607Nm 612nm*/
	new Chromaticity(0.6747195111115156, 0.32509518200425536), /*T608Nm 613nm*/
	new Chromaticity(0.6774588882751659, 0.32236207668863276), /*T609Nm 614nm*/
	new Chromaticity(0.6800788497217068, 0.3197472170686456), /*T610Nm 615nm*/
	new Chromaticity(0.6825815741870098, 0.31724870596230287), /*T611Nm 616nm*/
	new Chromaticity(0.684970601448709, 0.3148628150153253), /*T612Nm 617nm*/
	new Chromaticity(0.6872504545566942, 0.31258596399559685), /*T613Nm 618nm*/
	new Chromaticity(0.689426303027996, 0.31041401128591317), /*T614Nm 619nm*/
	new Chromaticity(0.691503972961702, 0.30834226055665576), /*T615Nm 620nm*/
	new Chromaticity(0.6934896349726343, 0.3063656908175564), /*T616Nm 621nm*/
	new Chromaticity(0.6953886381019515, 0.30447855519964845), /*T617Nm 622nm*/
	new Chromaticity(0.6972055697786907, 0.30267507270396826), /*T618Nm 623nm*/
	new Chromaticity(0.6989439103857945, 0.3009504249789964), /*T619Nm 624nm*/
	new Chromaticity(0.7006060606060606, 0.2993006993006993), /*T620Nm 625nm*/
	new Chromaticity(0.7021925885406453, 0.2977245118629928), /*T621Nm 626nm*/
	new Chromaticity(0.7037086910194569, 0.29621711805447126), /*T622Nm 627nm*/
	new Chromaticity(0.7051628534236904, 0.29477029208623856), /*T623Nm 628nm*/
	new Chromaticity(0.7065632466938477, 0.2933761531732079), /*T624Nm 629nm*/
	new Chromaticity(0.7079177916216642, 0.2920271089348397), /*T625Nm 630nm*/
	new Chromaticity(0.7092309854139732, 0.29071862216532085), /*T626Nm 631nm*/
	new Chromaticity(0.7105003944953712, 0.2894529412031693), /*T627Nm 632nm*/
	new Chromaticity(0.7117241461750491, 0.2882321047989546), /*T628Nm 633nm*/
	new Chromaticity(0.7129012311298499, 0.2870573203637096), /*T629Nm 634nm*/
	new Chromaticity(0.7140315971169937, 0.2859288735456498), /*T630Nm 635nm*/
	new Chromaticity(0.7151170534831853, 0.28484510612877634), /*T631Nm 636nm*/
	new Chromaticity(0.716159198599114, 0.283804449181674), /*T632Nm 637nm*/
	new Chromaticity(0.7171586136421214, 0.282806411930931), /*T633Nm 638nm*/
	new Chromaticity(0.718116142602162, 0.28185025656265567), /*T634Nm 639nm*/
	new Chromaticity(0.7190329416297437, 0.28093495151865405), /*T635Nm 640nm*/
	new Chromaticity(0.7199115529422951, 0.2800580782067283), /*T636Nm 641nm*/
	new Chromaticity(0.720752706639807, 0.27921895982339456), /*T637Nm 642nm*/
	new Chromaticity(0.7215545224869171, 0.2784195146852702), /*T638Nm 643nm*/
	new Chromaticity(0.7223149155602074, 0.2776618703677241), /*T639Nm 644nm*/
	new Chromaticity(0.7230316025730947, 0.2769483577483417), /*T640Nm 645nm*/
	new Chromaticity(0.7237019160404342, 0.27628183624422575), /*T641Nm 646nm*/
	new Chromaticity(0.7243280189263737, 0.27566007492057054), /*T642Nm 647nm*/
	new Chromaticity(0.7249144051342098, 0.2750781840548993), /*T643Nm 648nm*/
	new Chromaticity(0.7254667760981859, 0.2745299779782488), /*T644Nm 649nm*/
	new Chromaticity(0.7259923175416133, 0.2740076824583867), /*T645Nm 650nm*/
	new Chromaticity(0.7264947267135822, 0.27350527328641777), /*T646Nm 651nm*/
	new Chromaticity(0.726974970468941, 0.27302502953105906), /*T647Nm 652nm*/
	new Chromaticity(0.7274318380380325, 0.2725681619619676), /*T648Nm 653nm*/
	new Chromaticity(0.7278643107926525, 0.27213568920734765), /*T649Nm 654nm*/
	new Chromaticity(0.7282717282717283, 0.27172827172827174), /*T650Nm 655nm*/
	new Chromaticity(0.7286564871003478, 0.27134351289965225), /*T651Nm 656nm*/
	new Chromaticity(0.7290200303093536, 0.27097996969064636), /*T652Nm 657nm*/
	new Chromaticity(0.7293609506946723, 0.2706390493053278), /*T653Nm 658nm*/
	new Chromaticity(0.7296777832377568, 0.27032221676224316), /*T654Nm 659nm*/
	new Chromaticity(0.7299690128375387, 0.27003098716246127), /*T655Nm 660nm*/
	new Chromaticity(0.7302339491408535, 0.26976605085914646), /*T656Nm 661nm*/
	new Chromaticity(0.7304741653022623, 0.26952583469773767), /*T657Nm 662nm*/
	new Chromaticity(0.7306933067238877, 0.26930669327611223), /*T658Nm 663nm*/
	new Chromaticity(0.7308962522429014, 0.26910374775709855), /*T659Nm 664nm*/
	new Chromaticity(0.7310893955845096, 0.2689106044154904), /*T660Nm 665nm*/
	new Chromaticity(0.7312796359190783, 0.2687203640809218), /*T661Nm 666nm*/
	new Chromaticity(0.731467050901285, 0.26853294909871495), /*T662Nm 667nm*/
	new Chromaticity(0.7316499709220143, 0.26835002907798566), /*T663Nm 668nm*/
	new Chromaticity(0.7318263334846429, 0.2681736665153572), /*T664Nm 669nm*/
	new Chromaticity(0.7319932998324958, 0.26800670016750416), /*T665Nm 670nm*/
	new Chromaticity(0.732150422161567, 0.26784957783843305), /*T666Nm 671nm*/
	new Chromaticity(0.7322998310846244, 0.2677001689153756), /*T667Nm 672nm*/
	new Chromaticity(0.7324428228710143, 0.26755717712898586), /*T668Nm 673nm*/
	new Chromaticity(0.732581493590162, 0.26741850640983805), /*T669Nm 674nm*/
	new Chromaticity(0.7327188940092166, 0.26728110599078336), /*T670Nm 675nm*/
	new Chromaticity(0.732858647268478, 0.2671413527315219), /*T671Nm 676nm*/
	new Chromaticity(0.7330002052530187, 0.2669997947469814), /*T672Nm 677nm*/
	new Chromaticity(0.7331416711371237, 0.26685832886287625), /*T673Nm 678nm*/
	new Chromaticity(0.7332811789347257, 0.26671882106527445), /*T674Nm 679nm*/
	new Chromaticity(0.7334169672259684, 0.2665830327740317), /*T675Nm 680nm*/
	new Chromaticity(0.7335505858479717, 0.26644941415202833), /*T676Nm 681nm*/
	new Chromaticity(0.733683296435596, 0.266316703564404), /*T677Nm 682nm*/
	new Chromaticity(0.733812716688138, 0.2661872833118621), /*T678Nm 683nm*/
	new Chromaticity(0.7339356903144919, 0.26606430968550804), /*T679Nm 684nm*/
	new Chromaticity(0.7340473003123605, 0.26595269968763946), /*T680Nm 685nm*/
	new Chromaticity(0.7341425568966552, 0.2658574431033447), /*T681Nm 686nm*/
	new Chromaticity(0.7342214702507764, 0.26577852974922356), /*T682Nm 687nm*/
	new Chromaticity(0.7342864463667597, 0.26571355363324045), /*T683Nm 688nm*/
	new Chromaticity(0.7343409199587241, 0.2656590800412758), /*T684Nm 689nm*/
	new Chromaticity(0.7343901649951472, 0.2656098350048528), /*T685Nm 690nm*/
	new Chromaticity(0.7344377126557894, 0.2655622873442106), /*T686Nm 691nm*/
	new Chromaticity(0.7344821704110996, 0.2655178295889003), /*T687Nm 692nm*/
	new Chromaticity(0.7345229305520896, 0.2654770694479104), /*T688Nm 693nm*/
	new Chromaticity(0.7345595184222891, 0.265440481577711), /*T689Nm 694nm*/
	new Chromaticity(0.7345916616426286, 0.26540833835737143), /*T690Nm 695nm*/
	new Chromaticity(0.7346210947128989, 0.26537890528710095), /*T691Nm 696nm*/
	new Chromaticity(0.7346488968358192, 0.2653511031641809), /*T692Nm 697nm*/
	new Chromaticity(0.7346733780105673, 0.2653266219894328), /*T693Nm 698nm*/
	new Chromaticity(0.7346900454441518, 0.26530995455584816), /*T694Nm 699nm*/
	new Chromaticity(0.7346900904285925, 0.2653099095714075), /*T695Nm 700nm*/
	new Chromaticity(0.7346900904285925, 0.2653099095714075), /*T695Nm 700nm*/
    };

    /// <summary>
    /// 読み出し用ﾊﾞﾃｲﾃﾞｰﾀ
    /// Degreeʷ10°
    /// </summary>
    private Chromaticity[] locus10 = new Chromaticity[TableSize] {
    /* x,y/Sum */
    new Chromaticity(0.18221808014911464, 0.019978378378378382), /*T363Nm 368nm*/
    new Chromaticity(0.1821951833977594, 0.019971421598343555), /*T364Nm 369nm*/
    new Chromaticity(0.18217158089364233, 0.019966156841479427), /*T365Nm 370nm*/
    new Chromaticity(0.18214938631970715, 0.019957153640413453), /*T366Nm 371nm*/
    new Chromaticity(0.18212382532433652, 0.0199467695320057), /*T367Nm 372nm*/
    new Chromaticity(0.1820978483505077, 0.019937720622318363), /*T368Nm 373nm*/
    new Chromaticity(0.1820686646035504, 0.01992819493486101), /*T369Nm 374nm*/
    new Chromaticity(0.18203687449978864, 0.019918197885228375), /*T370Nm 375nm*/
    new Chromaticity(0.18200307932102872, 0.019907873811198337), /*T371Nm 376nm*/
    new Chromaticity(0.18196209470185315, 0.019895457854254915), /*T372Nm 377nm*/
    new Chromaticity(0.18192309806004875, 0.019878852271825218), /*T373Nm 378nm*/
    new Chromaticity(0.18188194438504507, 0.01986126198561299), /*T374Nm 379nm*/
    new Chromaticity(0.18182968702682262, 0.019849909074610046), /*T375Nm 380nm*/
    new Chromaticity(0.18178032074734257, 0.01983259970227607), /*T376Nm 381nm*/
    new Chromaticity(0.18172681589767017, 0.019811177097609257), /*T377Nm 382nm*/
    new Chromaticity(0.18167122674224925, 0.01979673531355298), /*T378Nm 383nm*/
    new Chromaticity(0.1816121939109258, 0.019778063255124798), /*T379Nm 384nm*/
    new Chromaticity(0.18155139026741304, 0.019756356386706295), /*T380Nm 385nm*/
    new Chromaticity(0.1814821080596753, 0.019735124511530085), /*T381Nm 386nm*/
    new Chromaticity(0.18141064782284516, 0.019711144590327915), /*T382Nm 387nm*/
    new Chromaticity(0.18133255941557117, 0.01968502151702997), /*T383Nm 388nm*/
    new Chromaticity(0.18125172230429357, 0.01965807572155596), /*T384Nm 389nm*/
    new Chromaticity(0.18117138463865293, 0.01963020846462151), /*T385Nm 390nm*/
    new Chromaticity(0.18108597542475727, 0.01960235891990291), /*T386Nm 391nm*/
    new Chromaticity(0.18099734180893307, 0.019572321809722303), /*T387Nm 392nm*/
    new Chromaticity(0.18090556556884593, 0.019542301600305862), /*T388Nm 393nm*/
    new Chromaticity(0.18080100386907874, 0.019512705218027816), /*T389Nm 394nm*/
    new Chromaticity(0.18069561770833167, 0.019474524576376325), /*T390Nm 395nm*/
    new Chromaticity(0.18057813573078604, 0.01943435100206031), /*T391Nm 396nm*/
    new Chromaticity(0.18044915883719864, 0.019392353454847064), /*T392Nm 397nm*/
    new Chromaticity(0.18031334941819627, 0.01934764682527563), /*T393Nm 398nm*/
    new Chromaticity(0.18015879709394086, 0.019289389028783476), /*T394Nm 399nm*/
    new Chromaticity(0.179999904369821, 0.019240792009142242), /*T395Nm 400nm*/
    new Chromaticity(0.1798301040374153, 0.01917724539467405), /*T396Nm 401nm*/
    new Chromaticity(0.17965057976036775, 0.019111698555275804), /*T397Nm 402nm*/
    new Chromaticity(0.17946563977519406, 0.019043583415107992), /*T398Nm 403nm*/
    new Chromaticity(0.17927091873425013, 0.018969327180102854), /*T399Nm 404nm*/
    new Chromaticity(0.17906364221862403, 0.01890636916341211), /*T400Nm 405nm*/
    new Chromaticity(0.17884882220945486, 0.018838957603876466), /*T401Nm 406nm*/
    new Chromaticity(0.17862012666630786, 0.018771193282738574), /*T402Nm 407nm*/
    new Chromaticity(0.17838693115519255, 0.01871085180863477), /*T403Nm 408nm*/
    new Chromaticity(0.1781509451662836, 0.018653157590255955), /*T404Nm 409nm*/
    new Chromaticity(0.17789940263315618, 0.01858620984897881), /*T405Nm 410nm*/
    new Chromaticity(0.17764891051973566, 0.01852451330594749), /*T406Nm 411nm*/
    new Chromaticity(0.1773892685155224, 0.018463178331461636), /*T407Nm 412nm*/
    new Chromaticity(0.1771218916944525, 0.018401903448163278), /*T408Nm 413nm*/
    new Chromaticity(0.17684030394152153, 0.018341420130844152), /*T409Nm 414nm*/
    new Chromaticity(0.17653009146779375, 0.018290502690858416), /*T410Nm 415nm*/
    new Chromaticity(0.1762089382582964, 0.018232467293360477), /*T411Nm 416nm*/
    new Chromaticity(0.17586134158346223, 0.018180752824262878), /*T412Nm 417nm*/
    new Chromaticity(0.17548844587849846, 0.01813369562065866), /*T413Nm 418nm*/
    new Chromaticity(0.17508524815456855, 0.018083109351598205), /*T414Nm 419nm*/
    new Chromaticity(0.1746543581077736, 0.018017274668550135), /*T415Nm 420nm*/
    new Chromaticity(0.17419913574515195, 0.01794281156625358), /*T416Nm 421nm*/
    new Chromaticity(0.17372345351673824, 0.017870233243196906), /*T417Nm 422nm*/
    new Chromaticity(0.1732306547729025, 0.017806157264729863), /*T418Nm 423nm*/
    new Chromaticity(0.1727233701239282, 0.017755510116472167), /*T419Nm 424nm*/
    new Chromaticity(0.172207699458962, 0.017724017527257507), /*T420Nm 425nm*/
    new Chromaticity(0.17168416995857017, 0.017727141343096636), /*T421Nm 426nm*/
    new Chromaticity(0.17115896209357198, 0.017766288449764227), /*T422Nm 427nm*/
    new Chromaticity(0.17063395706865261, 0.017849260487723468), /*T423Nm 428nm*/
    new Chromaticity(0.1700999263799078, 0.017968929507589434), /*T424Nm 429nm*/
    new Chromaticity(0.1695676987256667, 0.01811386891414727), /*T425Nm 430nm*/
    new Chromaticity(0.1690199103809646, 0.018284431622238466), /*T426Nm 431nm*/
    new Chromaticity(0.1684615149741061, 0.018480167058957848), /*T427Nm 432nm*/
    new Chromaticity(0.1679021318751292, 0.018707657727936353), /*T428Nm 433nm*/
    new Chromaticity(0.16733349953483848, 0.018968253485671202), /*T429Nm 434nm*/
    new Chromaticity(0.16676194217069162, 0.019246236325334867), /*T430Nm 435nm*/
    new Chromaticity(0.16618589951131235, 0.019559893940306796), /*T431Nm 436nm*/
    new Chromaticity(0.16560660060198062, 0.019910664378683954), /*T432Nm 437nm*/
    new Chromaticity(0.16502686388701696, 0.020282824680688157), /*T433Nm 438nm*/
    new Chromaticity(0.16445128570175532, 0.02068195910760125), /*T434Nm 439nm*/
    new Chromaticity(0.16388296053484888, 0.02109937231504518), /*T435Nm 440nm*/
    new Chromaticity(0.1633183921983511, 0.02152840509706966), /*T436Nm 441nm*/
    new Chromaticity(0.16275073230674883, 0.02199034121661645), /*T437Nm 442nm*/
    new Chromaticity(0.16217045716764872, 0.022486865434683957), /*T438Nm 443nm*/
    new Chromaticity(0.1615886746680286, 0.02302430910225854), /*T439Nm 444nm*/
    new Chromaticity(0.16098382310128923, 0.02361010328361063), /*T440Nm 445nm*/
    new Chromaticity(0.16035814871989446, 0.02425130673750314), /*T441Nm 446nm*/
    new Chromaticity(0.15970629615641688, 0.02495381995221725), /*T442Nm 447nm*/
    new Chromaticity(0.15902176917488814, 0.02572509698142341), /*T443Nm 448nm*/
    new Chromaticity(0.15832009651810286, 0.026529774228289574), /*T444Nm 449nm*/
    new Chromaticity(0.15761184277095286, 0.027342256291847954), /*T445Nm 450nm*/
    new Chromaticity(0.15689217793145796, 0.0281810984181357), /*T446Nm 451nm*/
    new Chromaticity(0.15615335450914355, 0.029066294882548315), /*T447Nm 452nm*/
    new Chromaticity(0.15539090218705928, 0.03001691625849329), /*T448Nm 453nm*/
    new Chromaticity(0.15459771223548927, 0.03105328472315991), /*T449Nm 454nm*/
    new Chromaticity(0.1537689918829764, 0.03219397130361452), /*T450Nm 455nm*/
    new Chromaticity(0.15289741178731495, 0.0334589885755605), /*T451Nm 456nm*/
    new Chromaticity(0.15197726715350957, 0.03486135517437772), /*T452Nm 457nm*/
    new Chromaticity(0.15100136132675182, 0.03643891260054143), /*T453Nm 458nm*/
    new Chromaticity(0.15000967040315746, 0.038086227215136964), /*T454Nm 459nm*/
    new Chromaticity(0.14903080136381272, 0.039740033517431536), /*T455Nm 460nm*/
    new Chromaticity(0.14804287237768135, 0.04144782346354478), /*T456Nm 461nm*/
    new Chromaticity(0.14702107386474783, 0.04325789875542412), /*T457Nm 462nm*/
    new Chromaticity(0.14594455198979708, 0.045216993139746024), /*T458Nm 463nm*/
    new Chromaticity(0.14478808083472777, 0.047373285158718456), /*T459Nm 464nm*/
    new Chromaticity(0.14352976256318264, 0.049770048255108064), /*T460Nm 465nm*/
    new Chromaticity(0.14214882491340755, 0.05246696921300212), /*T461Nm 466nm*/
    new Chromaticity(0.1406203230960444, 0.055499598872599504), /*T462Nm 467nm*/
    new Chromaticity(0.13892218375949747, 0.05892012478835799), /*T463Nm 468nm*/
    new Chromaticity(0.1371433655753097, 0.06249698536350077), /*T464Nm 469nm*/
    new Chromaticity(0.13537969318927953, 0.06605288605025965), /*T465Nm 470nm*/
    new Chromaticity(0.13356363675354058, 0.06971584755915092), /*T466Nm 471nm*/
    new Chromaticity(0.13162802281274127, 0.07361193435110702), /*T467Nm 472nm*/
    new Chromaticity(0.1295198257062841, 0.07786991792005693), /*T468Nm 473nm*/
    new Chromaticity(0.127184387890645, 0.0826161340318776), /*T469Nm 474nm*/
    new Chromaticity(0.12460207746153862, 0.08797817785286043), /*T470Nm 475nm*/
    new Chromaticity(0.12176611901145933, 0.09408366698881679), /*T471Nm 476nm*/
    new Chromaticity(0.11858924153989779, 0.10106099088471726), /*T472Nm 477nm*/
    new Chromaticity(0.11517998454987374, 0.10903997249123863), /*T473Nm 478nm*/
    new Chromaticity(0.11171106509226046, 0.11780886796679074), /*T474Nm 479nm*/
    new Chromaticity(0.10804076075745699, 0.1271396700168514), /*T475Nm 480nm*/
    new Chromaticity(0.10412784295455507, 0.13708917453729194), /*T476Nm 481nm*/
    new Chromaticity(0.10001424330046312, 0.14771823709425608), /*T477Nm 482nm*/
    new Chromaticity(0.09573240727412659, 0.159089873409481), /*T478Nm 483nm*/
    new Chromaticity(0.09131111689979585, 0.171265137242311), /*T479Nm 484nm*/
    new Chromaticity(0.08677665966624727, 0.18429971625706684), /*T480Nm 485nm*/
    new Chromaticity(0.08215660039136412, 0.19827428170418412), /*T481Nm 486nm*/
    new Chromaticity(0.07748176463704802, 0.2132308772477279), /*T482Nm 487nm*/
    new Chromaticity(0.07277659708141501, 0.22923900377953413), /*T483Nm 488nm*/
    new Chromaticity(0.06781585388815665, 0.24654114102805497), /*T484Nm 489nm*/
    new Chromaticity(0.062436727809775265, 0.26523408137844934), /*T485Nm 490nm*/
    new Chromaticity(0.056780263215577206, 0.28509923343484195), /*T486Nm 491nm*/
    new Chromaticity(0.05098970922820801, 0.30592977774857705), /*T487Nm 492nm*/
    new Chromaticity(0.045193811159147744, 0.3275373928391049), /*T488Nm 493nm*/
    new Chromaticity(0.03953072526248644, 0.3497183141986304), /*T489Nm 494nm*/
    new Chromaticity(0.03414509063881428, 0.3722625494670147), /*T490Nm 495nm*/
    new Chromaticity(0.02916647833952879, 0.39498003325144665), /*T491Nm 496nm*/
    new Chromaticity(0.024739596462746916, 0.4176615611103829), /*T492Nm 497nm*/
    new Chromaticity(0.02098736112354797, 0.44011295695722197), /*T493Nm 498nm*/
    new Chromaticity(0.017705382436260624, 0.46308228077275343), /*T494Nm 499nm*/
    new Chromaticity(0.014628462345883797, 0.4871975461056936), /*T495Nm 500nm*/
    new Chromaticity(0.011821888346679434, 0.5120710032966211), /*T496Nm 501nm*/
    new Chromaticity(0.009357781667682849, 0.5373089037304689), /*T497Nm 502nm*/
    new Chromaticity(0.007301523616843585, 0.562523208515978), /*T498Nm 503nm*/
    new Chromaticity(0.005725377426312006, 0.5873213515456506), /*T499Nm 504nm*/
    new Chromaticity(0.004696632895570607, 0.6113133896813279), /*T500Nm 505nm*/
    new Chromaticity(0.004280705747438361, 0.6341090835875641), /*T501Nm 506nm*/
    new Chromaticity(0.00455907694064562, 0.6553138720969558), /*T502Nm 507nm*/
    new Chromaticity(0.005586338649821767, 0.6745430723398649), /*T503Nm 508nm*/
    new Chromaticity(0.007434852017989569, 0.692178156273439), /*T504Nm 509nm*/
    new Chromaticity(0.010070680613068653, 0.7088388516868681), /*T505Nm 510nm*/
    new Chromaticity(0.013411213268433388, 0.724485307373355), /*T506Nm 511nm*/
    new Chromaticity(0.017373506796649733, 0.7390784475262026), /*T507Nm 512nm*/
    new Chromaticity(0.021873712030116718, 0.7525780642529669), /*T508Nm 513nm*/
    new Chromaticity(0.026828417731180824, 0.7649516329397397), /*T509Nm 514nm*/
    new Chromaticity(0.03215594179567077, 0.7761407061029904), /*T510Nm 515nm*/
    new Chromaticity(0.03777234556853587, 0.7861258587104202), /*T511Nm 516nm*/
    new Chromaticity(0.04359820952242733, 0.7948570130845694), /*T512Nm 517nm*/
    new Chromaticity(0.0495404958677686, 0.8023021487603306), /*T513Nm 518nm*/
    new Chromaticity(0.055800347095929424, 0.8081801365521112), /*T514Nm 519nm*/
    new Chromaticity(0.06255444888809639, 0.8123774103981456), /*T515Nm 520nm*/
    new Chromaticity(0.06972646825213749, 0.8151088977307726), /*T516Nm 521nm*/
    new Chromaticity(0.07724385666923135, 0.816566416742977), /*T517Nm 522nm*/
    new Chromaticity(0.08502429503876006, 0.8169757859844197), /*T518Nm 523nm*/
    new Chromaticity(0.09299518735560612, 0.8165201147585821), /*T519Nm 524nm*/
    new Chromaticity(0.10107947407613731, 0.8154093645370881), /*T520Nm 525nm*/
    new Chromaticity(0.10919854998883496, 0.8138482065388261), /*T521Nm 526nm*/
    new Chromaticity(0.11727608425704723, 0.8120425565662722), /*T522Nm 527nm*/
    new Chromaticity(0.1252362491557782, 0.8101944767952011), /*T523Nm 528nm*/
    new Chromaticity(0.13321613611827818, 0.8079521818689587), /*T524Nm 529nm*/
    new Chromaticity(0.14137952514043495, 0.8048982976250895), /*T525Nm 530nm*/
    new Chromaticity(0.14965098518864017, 0.8011826667654224), /*T526Nm 531nm*/
    new Chromaticity(0.15801733823291322, 0.7968914815014694), /*T527Nm 532nm*/
    new Chromaticity(0.1664076864681483, 0.7921715176945213), /*T528Nm 533nm*/
    new Chromaticity(0.17477543109020788, 0.7871306609342105), /*T529Nm 534nm*/
    new Chromaticity(0.18307359603922999, 0.7818965852430213), /*T530Nm 535nm*/
    new Chromaticity(0.19126047427670256, 0.7765953967688717), /*T531Nm 536nm*/
    new Chromaticity(0.199260064434495, 0.7713591968961585), /*T532Nm 537nm*/
    new Chromaticity(0.20705719811618936, 0.7662817503434304), /*T533Nm 538nm*/
    new Chromaticity(0.2146398379408305, 0.7612602232784652), /*T534Nm 539nm*/
    new Chromaticity(0.22206646827742516, 0.7560943891424112), /*T535Nm 540nm*/
    new Chromaticity(0.22936167918479414, 0.7507973307564378), /*T536Nm 541nm*/
    new Chromaticity(0.23655012293281769, 0.7453795270611112), /*T537Nm 542nm*/
    new Chromaticity(0.24364191454957404, 0.739872513929523), /*T538Nm 543nm*/
    new Chromaticity(0.25067045238016505, 0.7342693683181134), /*T539Nm 544nm*/
    new Chromaticity(0.25766018331003554, 0.7286012445256747), /*T540Nm 545nm*/
    new Chromaticity(0.2646272734547367, 0.7228719168086087), /*T541Nm 546nm*/
    new Chromaticity(0.2715959147224578, 0.7170997831290945), /*T542Nm 547nm*/
    new Chromaticity(0.2785876743890284, 0.711300202005862), /*T543Nm 548nm*/
    new Chromaticity(0.2855808581796547, 0.7054452287261461), /*T544Nm 549nm*/
    new Chromaticity(0.292538924223674, 0.699506432209975), /*T545Nm 550nm*/
    new Chromaticity(0.29946846601080973, 0.6934877495694874), /*T546Nm 551nm*/
    new Chromaticity(0.3063601827281347, 0.6874131925558428), /*T547Nm 552nm*/
    new Chromaticity(0.3132297798019285, 0.6812781004673643), /*T548Nm 553nm*/
    new Chromaticity(0.32007937835828876, 0.6751000458057561), /*T549Nm 554nm*/
    new Chromaticity(0.32690370129297774, 0.6688770009966845), /*T550Nm 555nm*/
    new Chromaticity(0.3337139317108624, 0.6626300442973603), /*T551Nm 556nm*/
    new Chromaticity(0.3405107601734356, 0.6563639497725976), /*T552Nm 557nm*/
    new Chromaticity(0.3472959375972994, 0.6500899660783639), /*T553Nm 558nm*/
    new Chromaticity(0.3540818488665869, 0.6437869469739039), /*T554Nm 559nm*/
    new Chromaticity(0.36086932572942326, 0.6374359348799912), /*T555Nm 560nm*/
    new Chromaticity(0.36765071770032015, 0.6310432215574094), /*T556Nm 561nm*/
    new Chromaticity(0.3744196336095895, 0.6246209900038363), /*T557Nm 562nm*/
    new Chromaticity(0.38116100563401545, 0.6181639767016819), /*T558Nm 563nm*/
    new Chromaticity(0.3878712382122442, 0.6116937474800068), /*T559Nm 564nm*/
    new Chromaticity(0.3945396378883355, 0.6052140399973854), /*T560Nm 565nm*/
    new Chromaticity(0.4011599563519109, 0.5987298453990434), /*T561Nm 566nm*/
    new Chromaticity(0.4077202348729254, 0.5922518972398341), /*T562Nm 567nm*/
    new Chromaticity(0.4142129165188504, 0.5857870834811496), /*T563Nm 568nm*/
    new Chromaticity(0.4206979726233431, 0.5793020273766569), /*T564Nm 569nm*/
    new Chromaticity(0.42722892553352915, 0.5727710744664708), /*T565Nm 570nm*/
    new Chromaticity(0.43378891467675196, 0.566211085323248), /*T566Nm 571nm*/
    new Chromaticity(0.44036001255118784, 0.5596399874488123), /*T567Nm 572nm*/
    new Chromaticity(0.44692412842611123, 0.5530758715738887), /*T568Nm 573nm*/
    new Chromaticity(0.45346414696191384, 0.5465358530380862), /*T569Nm 574nm*/
    new Chromaticity(0.45996297307556555, 0.5400370269244344), /*T570Nm 575nm*/
    new Chromaticity(0.46640391394223374, 0.5335960860577663), /*T571Nm 576nm*/
    new Chromaticity(0.4727679831617258, 0.5272320168382741), /*T572Nm 577nm*/
    new Chromaticity(0.4790380802166822, 0.5209619197833179), /*T573Nm 578nm*/
    new Chromaticity(0.4852418237592719, 0.5147581762407282), /*T574Nm 579nm*/
    new Chromaticity(0.49141303014235854, 0.5085869698576414), /*T575Nm 580nm*/
    new Chromaticity(0.49754210948736044, 0.5024578905126396), /*T576Nm 581nm*/
    new Chromaticity(0.5036201603183162, 0.4963798396816837), /*T577Nm 582nm*/
    new Chromaticity(0.5096410776831837, 0.4903589223168163), /*T578Nm 583nm*/
    new Chromaticity(0.5155940129512998, 0.4844059870487003), /*T579Nm 584nm*/
    new Chromaticity(0.5214711615028426, 0.4785288384971574), /*T580Nm 585nm*/
    new Chromaticity(0.5272641926132183, 0.4727358073867817), /*T581Nm 586nm*/
    new Chromaticity(0.5329603339759221, 0.4670396660240779), /*T582Nm 587nm*/
    new Chromaticity(0.5385604754728123, 0.4614395245271877), /*T583Nm 588nm*/
    new Chromaticity(0.5440820411053584, 0.45591795889464154), /*T584Nm 589nm*/
    new Chromaticity(0.5495368771091017, 0.45046312289089835), /*T585Nm 590nm*/
    new Chromaticity(0.5549210834636157, 0.4450789165363843), /*T586Nm 591nm*/
    new Chromaticity(0.5602192175905356, 0.4397807824094645), /*T587Nm 592nm*/
    new Chromaticity(0.565443967992387, 0.43455603200761295), /*T588Nm 593nm*/
    new Chromaticity(0.5705681074930966, 0.4294318925069034), /*T589Nm 594nm*/
    new Chromaticity(0.5755897798127336, 0.42441022018726643), /*T590Nm 595nm*/
    new Chromaticity(0.5805019275587008, 0.4194980724412992), /*T591Nm 596nm*/
    new Chromaticity(0.5852961193077716, 0.4147038806922284), /*T592Nm 597nm*/
    new Chromaticity(0.5899600458878911, 0.41003995411210886), /*T593Nm 598nm*/
    new Chromaticity(0.5945119531923673, 0.40548804680763273), /*T594Nm 599nm*/
    new Chromaticity(0.59894579168899, 0.4010542083110101), /*T595Nm 600nm*/
    new Chromaticity(0.6032710292835257, 0.3967289707164744), /*T596Nm 601nm*/
    new Chromaticity(0.6074869062233634, 0.3925130937766365), /*T597Nm 602nm*/
    new Chromaticity(0.611596886317818, 0.38840311368218206), /*T598Nm 603nm*/
    new Chromaticity(0.6156038730454727, 0.3843961269545274), /*T599Nm 604nm*/
    new Chromaticity(0.619507968655619, 0.3804920313443809), /*T600Nm 605nm*/
    new Chromaticity(0.6233121613646745, 0.37668783863532546), /*T601Nm 606nm*/
    new Chromaticity(0.6270190112208668, 0.37298098877913316), /*T602Nm 607nm*/
    new Chromaticity(0.6306292153365453, 0.36937078466345474), /*T603Nm 608nm*/
    new Chromaticity(0.6341370799316499, 0.36586292006835014), /*T604Nm 609nm*/
    new Chromaticity(0.6375392554384751, 0.36246074456152494), /*T605Nm 610nm*/
    new Chromaticity(0.6408358274686144, 0.3591641725313855), /*T606Nm 611nm*/
    new Chromaticity(0.6440309533711033, 0.3559690466288968), /*T607Nm 612nm*/
    new Chromaticity(0.6471267004084427, 0.3528732995915574), /*T608Nm 613nm*/
    new Chromaticity(0.6501279231509276, 0.3498720768490724), /*T609Nm 614nm*/
    new Chromaticity(0.6530350789369294, 0.3469649210630707), /*T610Nm 615nm*/
    new Chromaticity(0.6558506445546459, 0.3441493554453541), /*T611Nm 616nm*/
    new Chromaticity(0.6585803430169036, 0.34141965698309645), /*T612Nm 617nm*/
    new Chromaticity(0.6612240550344158, 0.3387759449655842), /*T613Nm 618nm*/
    new Chromaticity(0.6637772321796066, 0.3362227678203934), /*T614Nm 619nm*/
    new Chromaticity(0.6662392829539804, 0.3337607170460197), /*T615Nm 620nm*/
    new Chromaticity(0.6685997960505502, 0.33140020394944986), /*T616Nm 621nm*/
    new Chromaticity(0.6708731371468766, 0.3291268628531235), /*T617Nm 622nm*/
    new Chromaticity(0.673055004551974, 0.3269449954480261), /*T618Nm 623nm*/
    new Chromaticity(0.6751479962334153, 0.3248520037665847), /*T619Nm 624nm*/
    new Chromaticity(0.6771599776931355, 0.32284002230686454), /*T620Nm 625nm*/
    new Chromaticity(0.6790753126746719, 0.32092468732532803), /*T621Nm 626nm*/
    new Chromaticity(0.680910896999431, 0.319089103000569), /*T622Nm 627nm*/
    new Chromaticity(0.6826597595256203, 0.31734024047437964), /*T623Nm 628nm*/
    new Chromaticity(0.6843072039012097, 0.31569279609879025), /*T624Nm 629nm*/
    new Chromaticity(0.6858190904195033, 0.3141809095804967), /*T625Nm 630nm*/
    new Chromaticity(0.6872209958726166, 0.3127790041273834), /*T626Nm 631nm*/
    new Chromaticity(0.6885295963596109, 0.311470403640389), /*T627Nm 632nm*/
    new Chromaticity(0.6897588269906184, 0.3102411730093816), /*T628Nm 633nm*/
    new Chromaticity(0.6909448281510195, 0.30905517184898035), /*T629Nm 634nm*/
    new Chromaticity(0.6920879543411095, 0.3079120456588905), /*T630Nm 635nm*/
    new Chromaticity(0.6932129727865097, 0.3067870272134902), /*T631Nm 636nm*/
    new Chromaticity(0.6943377128711536, 0.30566228712884635), /*T632Nm 637nm*/
    new Chromaticity(0.6954831571710922, 0.3045168428289078), /*T633Nm 638nm*/
    new Chromaticity(0.696631792914997, 0.3033682070850031), /*T634Nm 639nm*/
    new Chromaticity(0.697756829683501, 0.30224317031649894), /*T635Nm 640nm*/
    new Chromaticity(0.6988588362757255, 0.30114116372427435), /*T636Nm 641nm*/
    new Chromaticity(0.6999357039165357, 0.30006429608346435), /*T637Nm 642nm*/
    new Chromaticity(0.7009893052331523, 0.29901069476684783), /*T638Nm 643nm*/
    new Chromaticity(0.7020173904004006, 0.2979826095995995), /*T639Nm 644nm*/
    new Chromaticity(0.7030186953290264, 0.2969813046709736), /*T640Nm 645nm*/
    new Chromaticity(0.7039955047582612, 0.29600449524173883), /*T641Nm 646nm*/
    new Chromaticity(0.7049466319008048, 0.29505336809919525), /*T642Nm 647nm*/
    new Chromaticity(0.705872635530222, 0.29412736446977816), /*T643Nm 648nm*/
    new Chromaticity(0.7067815905025208, 0.29321840949747924), /*T644Nm 649nm*/
    new Chromaticity(0.7076795103700371, 0.292320489629963), /*T645Nm 650nm*/
    new Chromaticity(0.7085605444425869, 0.29143945555741313), /*T646Nm 651nm*/
    new Chromaticity(0.709419469200847, 0.2905805307991531), /*T647Nm 652nm*/
    new Chromaticity(0.7102485839045589, 0.289751416095441), /*T648Nm 653nm*/
    new Chromaticity(0.7110402291368311, 0.2889597708631689), /*T649Nm 654nm*/
    new Chromaticity(0.711790592151766, 0.28820940784823407), /*T650Nm 655nm*/
    new Chromaticity(0.7124905875751195, 0.2875094124248805), /*T651Nm 656nm*/
    new Chromaticity(0.7131317211086989, 0.28686827889130107), /*T652Nm 657nm*/
    new Chromaticity(0.7137130880248534, 0.28628691197514644), /*T653Nm 658nm*/
    new Chromaticity(0.7142175840206474, 0.28578241597935256), /*T654Nm 659nm*/
    new Chromaticity(0.7146516924480301, 0.28534830755197), /*T655Nm 660nm*/
    new Chromaticity(0.7150211395649411, 0.2849788604350588), /*T656Nm 661nm*/
    new Chromaticity(0.715340062882674, 0.2846599371173258), /*T657Nm 662nm*/
    new Chromaticity(0.7156192751333686, 0.2843807248666314), /*T658Nm 663nm*/
    new Chromaticity(0.7158678158147611, 0.2841321841852389), /*T659Nm 664nm*/
    new Chromaticity(0.7161001620082734, 0.2838998379917266), /*T660Nm 665nm*/
    new Chromaticity(0.7163231773939298, 0.2836768226060702), /*T661Nm 666nm*/
    new Chromaticity(0.7165489529676243, 0.28345104703237567), /*T662Nm 667nm*/
    new Chromaticity(0.7167898369266476, 0.28321016307335245), /*T663Nm 668nm*/
    new Chromaticity(0.7170342421656261, 0.28296575783437394), /*T664Nm 669nm*/
    new Chromaticity(0.7172718205547185, 0.2827281794452815), /*T665Nm 670nm*/
    new Chromaticity(0.7174824622295967, 0.2825175377704034), /*T666Nm 671nm*/
    new Chromaticity(0.7176924278283016, 0.28230757217169833), /*T667Nm 672nm*/
    new Chromaticity(0.7178867094033499, 0.2821132905966502), /*T668Nm 673nm*/
    new Chromaticity(0.7180798472605775, 0.28192015273942245), /*T669Nm 674nm*/
    new Chromaticity(0.7182519283943849, 0.28174807160561505), /*T670Nm 675nm*/
    new Chromaticity(0.7184204524474082, 0.28157954755259185), /*T671Nm 676nm*/
    new Chromaticity(0.7185800811883779, 0.28141991881162204), /*T672Nm 677nm*/
    new Chromaticity(0.7187323657140836, 0.28126763428591645), /*T673Nm 678nm*/
    new Chromaticity(0.7188751033912324, 0.28112489660876755), /*T674Nm 679nm*/
    new Chromaticity(0.7190073787381529, 0.28099262126184715), /*T675Nm 680nm*/
    new Chromaticity(0.7191283109563885, 0.2808716890436115), /*T676Nm 681nm*/
    new Chromaticity(0.7192400360187882, 0.28075996398121184), /*T677Nm 682nm*/
    new Chromaticity(0.7193440595442541, 0.280655940455746), /*T678Nm 683nm*/
    new Chromaticity(0.7194397820250533, 0.28056021797494674), /*T679Nm 684nm*/
    new Chromaticity(0.719528991971454, 0.28047100802854597), /*T680Nm 685nm*/
    new Chromaticity(0.719612132642798, 0.280387867357202), /*T681Nm 686nm*/
    new Chromaticity(0.7196887583837508, 0.2803112416162492), /*T682Nm 687nm*/
    new Chromaticity(0.719763055470885, 0.280236944529115), /*T683Nm 688nm*/
    new Chromaticity(0.7198295339599132, 0.2801704660400867), /*T684Nm 689nm*/
    new Chromaticity(0.7198876368005716, 0.28011236319942845), /*T685Nm 690nm*/
    new Chromaticity(0.7199354845740565, 0.2800645154259435), /*T686Nm 691nm*/
    new Chromaticity(0.719979772297881, 0.280020227702119), /*T687Nm 692nm*/
    new Chromaticity(0.7200156968100762, 0.27998430318992384), /*T688Nm 693nm*/
    new Chromaticity(0.7200497425014531, 0.27995025749854696), /*T689Nm 694nm*/
    new Chromaticity(0.7200806643769142, 0.2799193356230858), /*T690Nm 695nm*/
    new Chromaticity(0.7201072101312326, 0.2798927898687676), /*T691Nm 696nm*/
    new Chromaticity(0.7201394533375429, 0.2798605466624571), /*T692Nm 697nm*/
    new Chromaticity(0.7201599127485997, 0.27984008725140036), /*T693Nm 698nm*/
    new Chromaticity(0.7201944960114336, 0.27980550398856635), /*T694Nm 699nm*/
    new Chromaticity(0.7202205651983207, 0.2797794348016793), /*T695Nm 700nm*/
    new Chromaticity(0.7202466284081053, 0.2797533715918947), /*T696Nm 701nm*/
    new Chromaticity(0.720274648227842, 0.27972535177215807), /*T697Nm 702nm*/
    new Chromaticity(0.7202959863871239, 0.279704013612876), /*T698Nm 703nm*/
    new Chromaticity(0.7203140663414743, 0.2796859336585256), /*T699Nm 704nm*/
    new Chromaticity(0.7203313198538721, 0.279668680146128), /*T700Nm 705nm*/
    new Chromaticity(0.7203442077187153, 0.2796557922812847), /*T701Nm 706nm*/
    new Chromaticity(0.7203537844597521, 0.2796462155402478), /*T702Nm 707nm*/
    new Chromaticity(0.720357558170147, 0.279642441829853), /*T703Nm 708nm*/
    new Chromaticity(0.7203590942298378, 0.27964090577016215), /*T704Nm 709nm*/
    };

        #endregion

        /// <summary>
        /// バッファa取得処理
        /// </summary>
        /// <param name="targetCh">測定Maker</param>
        /// <param name="targetValue">選択Maker値</param>
        /// <param name="mode">選択Maker値</param>
        /// <param name="value">選択Maker値</param>
        /// <param name="diffData">選択Maker値</param>
        public void GetDifferenceData(int targetCh, StandardValueArray targetValue, Dradevio.ColorMode mode, double[] value, out double[] diffData)
        {
            // Wk_Wkデータ変数初期化
            diffData = new double[] { FltMax, FltMax, FltMax, FltMax };

            // A reference channel outside 0 to StandardValueMaxCount-1 leaves every output at
            // FltMax, which equals DataNone, so the display treats it as no data instead of
            // indexing past the reference array.
            if ((0 <= targetCh) && (targetCh < Properties.Settings.Default.StandardValueMaxCount))
            {

                // 選択Maker値を取得
                Dictionary<Dradevio.ColorMode, Dradevio.MeasurementData> targetAllData = targetValue[targetCh].TargetList;

                // Only three slots are filled. The fourth output slot keeps FltMax from the
                // initialisation above.
                double[] wkData = new double[3];
                // If no reference is stored for this colour mode, diffData stays all FltMax
                // instead of differing against zeros.
                if ((targetAllData != null) && (targetAllData.ContainsKey(mode)))
                {
                    // The key strings below must match the names the measurement data was stored
                    // under. A missing key throws KeyNotFoundException instead of yielding no
                    // data.
                    Dradevio.MeasurementData targetData = targetAllData[mode];

                    // Slot order must match the order of the values in value[], because each
                    // difference is taken slot by slot.
                    switch (mode)
                    {
                        // 三刺激値(XYZ)
                        case Dradevio.ColorMode.XYZ:
                            // Tristimulus is the one mode with no Lv in slot 0, so its differences
                            // are in X, Y and Z units.
                            wkData[0] = targetData.ColorSpaceValue["X"];
                            wkData[1] = targetData.ColorSpaceValue["Y"];
                            wkData[2] = targetData.ColorSpaceValue["Z"];
                            break;

                        // 輝度
                        case Dradevio.ColorMode.Lv:
                            // Luminance mode fills only slot 0. Slots 1 and 2 stay at 0, so their
                            // differences equal the raw sample values.
                            wkData[0] = targetData.ColorSpaceValue["Lv"];
                            break;

                        // Yxy
                        case Dradevio.ColorMode.Lvxy:
                            wkData[0] = targetData.ColorSpaceValue["Lv"];
                            wkData[1] = targetData.ColorSpaceValue["x"];
                            wkData[2] = targetData.ColorSpaceValue["y"];
                            break;

                        // YuV
                        case Dradevio.ColorMode.Lvudvd:
                            wkData[0] = targetData.ColorSpaceValue["Lv"];
                            wkData[1] = targetData.ColorSpaceValue["ud"];
                            wkData[2] = targetData.ColorSpaceValue["vd"];
                            break;

                        // YCT
                        case Dradevio.ColorMode.LvTcpDuv:
                            wkData[0] = targetData.ColorSpaceValue["Lv"];
                            wkData[1] = targetData.ColorSpaceValue["Tcp"];
                            wkData[2] = targetData.ColorSpaceValue["Duv"];
                            break;

                        // 主光線(λdPe)
                        case Dradevio.ColorMode.LvDwPe:
                            wkData[0] = targetData.ColorSpaceValue["Lv"];
                            wkData[1] = targetData.ColorSpaceValue["Dw"];
                            wkData[2] = targetData.ColorSpaceValue["Pe"];
                            break;

                        // An unknown mode stores DataNone as the reference. The subtraction below
                        // then gives a huge negative number, not DataNone.
                        default:
                            wkData[0] = DataNone;
                            wkData[1] = DataNone;
                            wkData[2] = DataNone;
                            break;
                    }

                    // PeのMax値が100%を超える場合
                    if (Dradevio.ColorMode.LvDwPe == mode)
                    {
                        // The stored purity is capped at 100 before differencing. With a stored Pe
                        // of 104 and a sample of 90, the difference is 90 - 100 = -10.
                        if (100 < wkData[2]) wkData[2] = 100;
                    }

                    // value must have at least three elements. The difference is measured minus
                    // reference, so it is positive when the sample is higher.
                    diffData[0] = value[0] - wkData[0];
                    diffData[1] = value[1] - wkData[1];
                    diffData[2] = value[2] - wkData[2];
                }
            }
        }

        /// <summary>
        /// 指示比データ取得処理
        /// </summary>
        /// <param name="mode">表色</param>
        /// <param name="ratioData">指示比データ取得バッファ</param>
        public void GetRationData(MeasureSettingInfo infoData, StandardValueArray targetValue, Dradevio.ColorMode mode, double[] sample, out double[] ratioData)
        {
            // The reference channel comes from the measurement settings here, not from a parameter
            // as in GetDifferenceData.
            int targetCh = infoData.TargetValueCh;

            // Wk_Wkデータ変数初期化
            ratioData = new double[] { FltMax, FltMax, FltMax, FltMax };

            // Same channel bounds rule as GetDifferenceData: out of range leaves all four outputs
            // at FltMax.
            if ((0 <= targetCh) && (targetCh < Properties.Settings.Default.StandardValueMaxCount))
            {

                // 選択Maker値を取得
                Dictionary<Dradevio.ColorMode, Dradevio.MeasurementData> targetAllData = targetValue[targetCh].TargetList;

                // wkBuf slots left unset stay 0. CalculateRatio treats a 0 target as DataNone for
                // that slot.
                double[] wkBuf = new double[3];
                // This default only survives if no case below matches. Every case replaces wkRatio
                // through its out parameter.
                double[] wkRatio = new double[] { FltMax, FltMax, FltMax};
              
                // If no reference exists for this mode, ratioData stays all FltMax.
                if ((targetAllData != null) && (targetAllData.ContainsKey(mode)))
                {
                    Dradevio.MeasurementData targetData = targetAllData[mode];

                    // Each mode uses a different mix: luminance is a percentage while chromaticity
                    // coordinates are plain differences. The label tables in GetRationColorId
                    // follow the same split.
                    switch (mode)
                    {
                        // 輝度
                        case Dradevio.ColorMode.Lv:
                            {
                                // Luminance mode yields a one-element result. The CopyTo below
                                // then overwrites only ratioData[0], and the rest keep FltMax.
                                wkBuf[0] = targetData.ColorSpaceValue["Lv"];
                                // count = 1 limits the loop to slot 0, so the unset slots of wkBuf
                                // are never read.
                                this.CalculateRatio(wkBuf, sample, 1, out wkRatio);
                                break;
                            }

                        // Yxy
                        case Dradevio.ColorMode.Lvxy:
                            {
                                // Lv becomes a percentage of the reference, while x and y become
                                // differences.
                                wkBuf[0] = targetData.ColorSpaceValue["Lv"];
                                wkBuf[1] = targetData.ColorSpaceValue["x"];
                                wkBuf[2] = targetData.ColorSpaceValue["y"];
                                this.CalculatePercentLvDeltaxy(wkBuf, sample, 3, out wkRatio);
                                break;
                            }

                        // YuV
                        case Dradevio.ColorMode.Lvudvd:
                            {
                                // u' and v' are handled like x and y: Lv as a percentage, u' and
                                // v' as differences.
                                wkBuf[0] = targetData.ColorSpaceValue["Lv"];
                                wkBuf[1] = targetData.ColorSpaceValue["ud"];
                                wkBuf[2] = targetData.ColorSpaceValue["vd"];
                                this.CalculatePercentLvDeltaxy(wkBuf, sample, 3, out wkRatio);
                                break;
                            }

                        // YCT
                        case Dradevio.ColorMode.LvTcpDuv:
                            {
                                // Duv is read, but CalculatePercentLvDeltaTcp sets slot 2 to
                                // DataNone, so no Duv comparison is shown.
                                wkBuf[0] = targetData.ColorSpaceValue["Lv"];
                                wkBuf[1] = targetData.ColorSpaceValue["Tcp"];
                                wkBuf[2] = targetData.ColorSpaceValue["Duv"];
                                this.CalculatePercentLvDeltaTcp(wkBuf, sample, 3, out wkRatio);
                                break;
                            }

                        // 三刺激値(XYZ)
                        case Dradevio.ColorMode.XYZ:
                            {
                                // All three tristimulus values become percentages of the
                                // reference.
                                wkBuf[0] = targetData.ColorSpaceValue["X"];
                                wkBuf[1] = targetData.ColorSpaceValue["Y"];
                                wkBuf[2] = targetData.ColorSpaceValue["Z"];
                                this.CalculateDeltaXYZ(wkBuf, sample, 3, out wkRatio);
                                break;
                            }

                        // 主光線(λdPe)
                        case Dradevio.ColorMode.LvDwPe:
                            {
                                // The dominant wavelength and purity become differences in nm and
                                // percentage points, and Lv a percentage.
                                wkBuf[0] = targetData.ColorSpaceValue["Lv"];
                                wkBuf[1] = targetData.ColorSpaceValue["Dw"];
                                wkBuf[2] = targetData.ColorSpaceValue["Pe"];
                                this.CalculatePercentLvDeltaxy(wkBuf, sample, 3, out wkRatio);
                                break;
                            }
                    }

                    // wkRatio has 1 or 3 elements and ratioData has 4. CopyTo fills from index 0,
                    // leaving the tail at FltMax.
                    wkRatio.CopyTo(ratioData,0);
                }
            }
        }

        /// <summary>
        /// 指示比計算処理
        /// </summary>
        /// <param name="target">使用データ</param>
        /// <param name="sample">測定値</param>
        /// <param name="count">計算個数</param>
        /// <param name="result">計算結果</param>
        public void CalculateRatio(double[] target, double[] sample, int count, out double[] result)
        {
            // Both arrays must hold at least count elements.
            result = new double[count];

            for (int i = 0; i < count; i++)
            {
                // Zero is double.Epsilon, so any target at or below zero, including negatives,
                // gives DataNone instead of a division by zero or a negative percentage.
                if (Zero >= target[i])
                {
                    // A target of exactly 0 therefore never yields Infinity or NaN.
                    result[i] = DataNone;
                }
                else
                {
                    // Percentage of the reference. For a sample of 45 against a target of 50: 100
                    // * 45 / 50 = 90.
                    result[i] = (100 * sample[i]) / target[i];
                }
            }
        }
        
        /// <summary>
        /// 差分計算処理
        /// </summary>
        /// <param name="target">使用データ</param>
        /// <param name="sample">測定値</param>
        /// <param name="count">計算回数</param>
        /// <param name="result">計算結果</param>
        public void CalculateDelta(double[] target, double[] sample, int count, out double[] result)
        {
            // The sign convention is sample minus target, the same as GetDifferenceData.
            int i;
            // No DataNone check is made here. A DataNone operand yields a huge finite value that
            // is no longer equal to DataNone.
            result = new double[count];
            for (i = 0; i < count; i++)
            {
                result[i] = sample[i] - target[i];
            }
        }

        /// <summary>
        /// XYZの指示比データ取得処理
        /// </summary>
        /// <param name="target">使用データ</param>
        /// <param name="sample">測定値</param>
        /// <param name="count">計算回数</param>
        /// <param name="result">計算結果</param>
        /// <returns>
        /// 0:正常終了
        /// </returns>
        public int CalculateDeltaXYZ(double[] target, double[] sample, int count, out double[] result)
        {
            // This always returns 0. The result is simply the per-component ratio of X, Y and Z.
            result = new double[count];

            double[] calcResult;
            // Any target component at or below zero becomes DataNone in that slot.
            this.CalculateRatio(target, sample, count, out calcResult);

            calcResult.CopyTo(result, 0);

            return 0;
        }

        /// <summary>
        /// Lv,Yxy:変化値 y,uv/T:変化値 x/t:指示比 に変換
        /// </summary>
        /// <param name="target">基準値</param>
        /// <param name="sample">測定値</param>
        /// <param name="count">計算個数</param>
        /// <param name="result">計算結果</param>
        /// <returns>
        /// 0:正常終了
        /// </returns>
        public int CalculatePercentLvDeltaxy(double[] target, double[] sample, int count, out double[] result)
        {
            // count must be at least 3, because slots 1 and 2 are read below.
            result = new double[count];

            double[] calcResult;
            // The ratio is computed for all slots, but only slot 0 is kept.
            this.CalculateRatio(target, sample, count, out calcResult);

            // Lv as a percentage of the reference.
            result[0] = calcResult[0];

            // The delta is recomputed over all slots and replaces calcResult. Only slots 1 and 2
            // are used.
            this.CalculateDelta(target, sample, count, out calcResult);

            // Chromaticity, or wavelength and purity, are differences. For x 0.3127 against 0.3100
            // the result is 0.0027.
            result[1] = calcResult[1];
            result[2] = calcResult[2];
            return 0;
        }

        /// <summary>
        /// Lv,Yxy:変化値 y,uv/T:変化値 x/t:指示比 に変換
        /// </summary>
        /// <param name="target">基準値</param>
        /// <param name="sample">測定値</param>
        /// <param name="count">計算個数</param>
        /// <param name="result">計算結果</param>
        /// <returns>
        /// 0:正常終了
        /// </returns>
        public int CalculatePercentLvDeltaTcp(double[] target, double[] sample, int count, out double[] result)
        {
            // Same as CalculatePercentLvDeltaxy, except that slot 2 is always DataNone.
            result = new double[count];

            double[] calcResult;
            this.CalculateRatio(target, sample, count, out calcResult);

            // Lv ratio, as in the other combined calculation.
            result[0] = calcResult[0];

            this.CalculateDelta(target, sample, count, out calcResult);

            // The Tcp difference is in kelvin. For 6500 against 6000 the result is 500.
            result[1] = calcResult[1];
            // The third row shows nothing for YCT. This matches IdsNull in the diff and ratio
            // label tables.
            result[2] = DataNone;

            return 0;
        }

        /// <summary>
        /// Convert TargetLowerUpperLimitList&UpperLowerLimitSpecMapList Data
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="mode"></param>
        /// <param name="dispType"></param>
        /// <param name="value"></param>
        /// <param name="outputValue"></param>
        /// <param name="judge"></param>
        public void UpdateJudge(string productName, Dradevio.ColorMode mode, Dradevio.DispType dispType, double[] value,
            out double[] outputValue, out ValueJudge[] judge)
        {

            // Entries default to the first ValueJudge member. Later checks compare against
            // OverCapacity and UnderCapacity only.
            judge = new ValueJudge[3];
            // Slot 3 carries the luminance through unchanged and is never range-clamped.
            outputValue = new double[4];

            // The capacity check is skipped for tristimulus and when value[3] is DataNone. value
            // must therefore have at least four elements.
            if (!mode.Equals(Dradevio.ColorMode.XYZ) &&
                value[3] != DataNone)
            {
                #region
                LimitDataLv limitLv = new LimitDataLv();
                Int32 productId = 0;
                // The product id is chosen by exact match against resource strings. Any other name
                // falls to id 3.
                if (productName.Equals(Properties.Resources.PRODUCT_NAME_LS_150_STRING))
                {
                    productId = 0;
                }
                else if (productName.Equals(Properties.Resources.PRODUCT_NAME_LS_160_STRING))
                {
                    productId = 1;
                }
                else if (productName.Equals(Properties.Resources.PRODUCT_NAME_CS_150_STRING))
                {
                    productId = 2;
                }
                else
                {
                    productId = 3;
                }

                double minLVCap;
                double minLV;
                double maxLV;

                // minLVCap is the hard lower measuring limit. minLV is the lower limit for valid
                // chromaticity, which is why it flags only rows 1 and 2.
                limitLv.GetLimitDataLv(productId, out minLVCap, out minLV, out maxLV);

                double lumi = value[3];

                // Both checks run, and the over check runs second. If the limits overlap,
                // OverCapacity wins.
                if (lumi < minLVCap)
                {
                    judge[0] = ValueJudge.UnderCapacity;
                }

                if (lumi > maxLV)
                {
                    judge[0] = ValueJudge.OverCapacity;
                }

                // A luminance outside capacity invalidates all three rows.
                if (judge[0] == ValueJudge.OverCapacity || judge[0] == ValueJudge.UnderCapacity)
                {
                    judge[1] = judge[0];
                    judge[2] = judge[0];
                }
                else if (lumi < minLV)
                {
                    // Luminance measurable but below minLV marks only the chromaticity rows. The
                    // luminance row stays unflagged.
                    judge[1] = ValueJudge.UnderCapacity;
                    judge[2] = ValueJudge.UnderCapacity;
                }
                #endregion;
            }

            #region

            // Only the first three values are range-checked. Luminance in slot 3 is copied out as
            // is.
            double[] inputValue = new double[3];
            inputValue[0] = value[0];
            inputValue[1] = value[1];
            inputValue[2] = value[2];
            double[] rangeValue;
            // GetRangeoverJudge can overwrite the capacity judges with display judges in any row
            // whose value is outside its display limits or is DataNone.
            this.GetRangeoverJudge(productName, dispType, mode, inputValue, out rangeValue, ref judge);
            // The out-of-range values come back clamped to their display limits.
            outputValue[0] = rangeValue[0];
            outputValue[1] = rangeValue[1];
            outputValue[2] = rangeValue[2];
            // value[3] is passed through, including DataNone.
            outputValue[3] = value[3];

            // LSは 判定しない
            if (productName.Contains("LS"))
            {
                // Products whose name contains "LS" always get rows 1 and 2 reset to Normal here,
                // overriding every check above. Row 0 keeps its judge.
                judge[1] = ValueJudge.Normal;
                judge[2] = ValueJudge.Normal;
            }

            #endregion
        }


        /// <summary>
        /// Judge Calculated Values and Adjust Display Values
        /// </summary>
        /// <param name="value"></param>
        /// <param name="nowColorMode"></param>
        /// <param name="mode"></param>
        /// <param name="outputValue"></param>
        /// <param name="judge"></param>
        public bool CheckValueRange(String productName, double[] value, Dradevio.ColorMode nowColorMode,
            Dradevio.ColorMode mode, DisplayStyle globalDispType,
            Dradevio.LuminanceUnit unit, out double[] outputValue, out ValueJudge[] judge)
        {
            // ret is never set to true, so this method returns false on every path. The outputs
            // and judges carry the useful result.
            bool ret = false;

            double[] lums = new double[3];

            // On any early return, outputValue stays all zeros and judge stays at its defaults.
            outputValue = new double[3];
            judge = new ValueJudge[3];

            // データ数不正時
            if (3 != value.Count())
            {
                return false;
            }

            // fL→cd/㎡
            if ((Dradevio.LuminanceUnit.fL == unit) && (mode != Dradevio.ColorMode.XYZ))
            {
                // ConvertFlToCd returns a four-element array. Only slots 0 to 2 are used below.
                lums = this.ConvertFlToCd(value);
            }
            else
            {
                // Tristimulus values are never unit-converted, matching the guard above.
                value.CopyTo(lums, 0);
            }

            double[] xyz;
            // λd,Pe,Duv→XYZ
            if (CalcErr.CalcErrConversion == this.ConvertToXYZ(lums, nowColorMode, out xyz))
            {
                return false;
            }

            // XYZの中にマイナス値が存在した場合
            for (int i = 0; i < 3; i++)
            {
                // A negative X, Y or Z means the input has no physical colour.
                if (xyz[i] < 0)
                {
                    return false;
                }
            }

            #region /*小数点以下位置補正*/

            // The range check uses the unit-converted values in absolute display mode, whatever
            // the caller's display type.
            double[] inputValue = new double[3];
            inputValue[0] = lums[0];
            inputValue[1] = lums[1];
            inputValue[2] = lums[2];
            double[] wkAdjustDispData = new double[3];
            // 小数点以下位置補正
            this.GetRangeoverJudge(productName, Dradevio.DispType.DispAbs, nowColorMode
                , inputValue, out wkAdjustDispData, ref judge);
            // outputValue receives clamped values, so an out-of-range reading is shown at the
            // limit.
            wkAdjustDispData.CopyTo(outputValue, 0);
            #endregion

            // Only OverDisplay aborts here. UnderDisplay and CalculationError rows return false
            // too, but through the final return.
            for (int i = 0; i < 3; i++)
            {
                // マイナス値がないときのみチェックし、結果チェックを行う
                if (judge[i] == ValueJudge.OverDisplay)
                {
                    return false;
                }
            }

            return ret;
        }

        /// <summary>
        /// cd/㎡⇔fL変換処理
        /// </summary>
        /// <param name="value"></param>
        /// <param name="measureUnit"></param>
        /// <param name="displayUnit"></param>
        /// <param name="result"></param>
        public void ChangeFromFlToCd(double[] value, Dradevio.LuminanceUnit measureUnit,
            Dradevio.LuminanceUnit displayUnit, Dradevio.ColorMode mode, out double[] result)
        {
         
            // Only three slots are returned on the same-unit path. The conversion paths return
            // four-element arrays.
            result = new double[3];
            if (measureUnit == displayUnit)
            {
                // value must have at least three elements.
                result[0] = value[0];
                result[1] = value[1];
                result[2] = value[2];
                return;
            }

            // Any unit other than fL or cd/m² leaves result as three zeros.
            if (measureUnit == Dradevio.LuminanceUnit.fL)
            {
                // mode is not consulted here. Unlike CheckValueRange, tristimulus values would
                // also be scaled in slot 0.
                result = ConvertFlToCd(value);
            }
            else if (measureUnit == Dradevio.LuminanceUnit.cdm2)
            {
                result = ConvertCdToFl(value);
            }
         }

        /// <summary>
        /// Convert Value and Capacity
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="dispType"></param>
        /// <param name="globalColorMode"></param>
        /// <param name="inputVal"></param>
        /// <param name="outValue"></param>
        /// <param name="judge"></param>
        private void GetRangeoverJudge(string productName, Dradevio.DispType dispType, Dradevio.ColorMode globalColorMode,
            double[] inputVal, out double[] outValue, ref ValueJudge[] judge)
        {
            // outValue starts as a copy of the input. Only rows outside their limits are replaced
            // by a limit.
            outValue = new double[3];
            double[] tempVal;
            IdsDisplayArea[] label;

            // Only the label array is used. tempVal is an unchanged copy of the input.
            this.GetColorStringMap(globalColorMode, dispType, inputVal, out label, out tempVal);
            // 主光線Pe存在チェック
            // 未測定もしくは計算できない値の場合DP数が変わるようにする
            if (globalColorMode == Dradevio.ColorMode.LvDwPe && inputVal[1] < 0)
            {
                // 絶対値表示
                if (dispType == Dradevio.DispType.DispAbs)
                {
                    // Any non-absolute display type, including ratio, uses the difference label
                    // for this case.
                    label[1] = IdsDisplayArea.IdsRamdaSc;
                }
                // 差分表示
                else
                {
                    label[1] = IdsDisplayArea.IdsDRamdaSc;
                }
            }

            inputVal.CopyTo(outValue, 0);

            for (int i = 0; i < 3; i++)
            {
                // The limits come from the product name and row label. For a label left at its
                // default, GetLimitData decides the range.
                LimitDataTable dataLimit = new LimitDataTable();

                double minVal;
                double maxVal;
                dataLimit.GetLimitData(productName, label[i], out minVal, out maxVal);
                double inVal = inputVal[i];
                // DataNone is flagged as a calculation error and left unclamped at float.MaxValue,
                // so it is never mistaken for an over-display reading.
                if (inVal != DataNone)
                {
                    // Below the minimum, the row shows the minimum and is flagged UnderDisplay.
                    if (inVal < minVal) //MinVal以下の場合
                    {
                        judge[i] = ValueJudge.UnderDisplay;
                        outValue[i] = minVal;
                    }

                    // Both comparisons are strict, so a value exactly at a limit is in range and
                    // keeps its existing judge.
                    if (inVal > maxVal) //MaxVal以上の場合
                    {
                        judge[i] = ValueJudge.OverDisplay;
                        outValue[i] = maxVal;
                    }
                }
                else
                {
                    judge[i] = ValueJudge.CalculationError;
                    continue;
                }
            }
        }

        /// <summary>
        /// IDS Message Area Labels with Colors Mode
        /// </summary>
        /// <param name="color"></param>
        /// <param name="dispType"></param>
        /// <param name="value"></param>
        /// <param name="label"></param>
        /// <param name="dispValue"></param>
        private void GetColorStringMap(Dradevio.ColorMode color, Dradevio.DispType dispType, double[] value,
            out IdsDisplayArea[] label, out double[] dispValue)
        {
            // 範囲外のカラーモードはラベルを割り当てない
            if (color > Dradevio.ColorMode.Lv)
            {
                // For a colour mode ordered after Lv in the enum, the display type is
                // forced to an undefined value. The switch then takes the default branch, and all
                // labels stay at their default member.
                dispType = (Dradevio.DispType)Byte.MaxValue;
            }

            // The incoming display type is overwritten above, so callers cannot rely on dispType
            // being honoured for those modes.
            dispValue = new double[3];
            label = new IdsDisplayArea[3];
            value.CopyTo(dispValue, 0);

            switch (dispType)
            {
                case Dradevio.DispType.DispAbs: // 絶対値表示
                    {
                        // label is replaced by a new array from the helper. The one allocated just
                        // above is discarded.
                        this.GetAbsColorId(color, out label);
                        break;
                    }
                case Dradevio.DispType.DiffDisp: // 差分表示
                    {
                        this.GetDiffColorId(color, out label);
                        break;
                    }
                case Dradevio.DispType.RateDisp: // 指示比表示
                    {
                        this.GetRationColorId(color, out label);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Get Absolute Color Id
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="label"></param>
        private void GetAbsColorId(Dradevio.ColorMode mode, out IdsDisplayArea[] label)
        {
            label = new IdsDisplayArea[3];
            switch (mode)
            {
                // Luminance mode shares the Yxy labels, so rows 1 and 2 are range-checked as x and
                // y.
                case Dradevio.ColorMode.Lvxy:
                case Dradevio.ColorMode.Lv:
                    {
                        // 1行目 絶対値
                        label[0] = IdsDisplayArea.IdsLv;
                        // 2行目 絶対値
                        label[1] = IdsDisplayArea.IdsSx;
                        // 3行目 絶対値
                        label[2] = IdsDisplayArea.IdsSy;
                        break;
                    }
                case Dradevio.ColorMode.Lvudvd:
                    {
                        // 1行目 絶対値
                        label[0] = IdsDisplayArea.IdsLv;
                        // 2行目 絶対値
                        label[1] = IdsDisplayArea.IdsSuDash;
                        // 3行目 絶対値
                        label[2] = IdsDisplayArea.IdsSvDash;
                        break;
                    }
                // The third row is labelled Duv in absolute mode but IdsNull in difference and
                // ratio modes, because no Duv comparison is computed.
                case Dradevio.ColorMode.LvTcpDuv:// 色温度 Tcp in K
                    {
                        // 1行目 絶対値
                        label[0] = IdsDisplayArea.IdsLv;
                        // 2行目 絶対値
                        label[1] = IdsDisplayArea.IdsTcp;
                        // 3行目 絶対値
                        label[2] = IdsDisplayArea.IdsDsuv;
                        break;
                    }
                case Dradevio.ColorMode.XYZ:// 三刺激値
                    {
                        // 1行目 絶対値
                        label[0] = IdsDisplayArea.IdsX;
                        // 2行目 絶対値
                        label[1] = IdsDisplayArea.IdsY;
                        // 3行目 絶対値
                        label[2] = IdsDisplayArea.IdsZ;
                        break;
                    }
                case Dradevio.ColorMode.LvDwPe:// 主波長  λd in nm
                    {
                        // 1行目 絶対値
                        label[0] = IdsDisplayArea.IdsLv;
                        // 2行目 絶対値
                        label[1] = IdsDisplayArea.IdsRamdaSd;
                        // 3行目 絶対値
                        label[2] = IdsDisplayArea.IdsPe;
                        break;
                    }
                // An unknown mode leaves all labels at the enum's default member, and that label's
                // limits are then applied.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Get Difference Color Id
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="label"></param>
        private void GetDiffColorId(Dradevio.ColorMode mode, out IdsDisplayArea[] label)
        {
            label = new IdsDisplayArea[3];
            switch (mode)
            {
                case Dradevio.ColorMode.Lvxy:
                case Dradevio.ColorMode.Lv:
                    {
                        // 1行目 差分表示
                        label[0] = IdsDisplayArea.IdsDLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDSx;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDSy;
                        break;
                    }
                case Dradevio.ColorMode.Lvudvd:
                    {
                        // 1行目 差分表示
                        label[0] = IdsDisplayArea.IdsDLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDSuDash;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDSvDash;
                        break;
                    }
                case Dradevio.ColorMode.LvTcpDuv:// 色温度 Tcp in K
                    {
                        // 1行目 差分表示
                        label[0] = IdsDisplayArea.IdsDLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDTcp;
                        // 3行目 表示なし
                        label[2] = IdsDisplayArea.IdsNull;
                        break;
                    }
                case Dradevio.ColorMode.XYZ:// 三刺激値
                    {
                        // 1行目 差分表示
                        label[0] = IdsDisplayArea.IdsDX;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDY;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDZ;
                        break;
                    }
                case Dradevio.ColorMode.LvDwPe:// 主波長  λd in nm
                    {
                        // 1行目 差分表示
                        label[0] = IdsDisplayArea.IdsDLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDRamdaSd;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDPe;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Get Ration Color Id
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="label"></param>
        private void GetRationColorId(Dradevio.ColorMode mode, out IdsDisplayArea[] label)
        {
            // The ratio labels mirror GetRationData: row 0 is a percentage and rows 1 and 2 are
            // differences, except for XYZ, where all three are percentages.
            label = new IdsDisplayArea[3];
            switch (mode)
            {
                case Dradevio.ColorMode.Lvxy:
                case Dradevio.ColorMode.Lv:
                    {
                        // 1行目 指示比
                        label[0] = IdsDisplayArea.IdsRLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDSx;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDSy;
                        break;
                    }
                case Dradevio.ColorMode.Lvudvd:
                    {
                        // 1行目 指示比
                        label[0] = IdsDisplayArea.IdsRLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDSuDash;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDSvDash;
                        break;
                    }
                case Dradevio.ColorMode.LvTcpDuv:// 色温度 Tcp in K
                    {
                        // 1行目 指示比
                        label[0] = IdsDisplayArea.IdsRLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDTcp;
                        // 3行目 表示なし
                        label[2] = IdsDisplayArea.IdsNull;
                        break;
                    }
                case Dradevio.ColorMode.XYZ:// 三刺激値
                    {
                        // 1行目 指示比
                        label[0] = IdsDisplayArea.IdsRX;
                        // 2行目 指示比
                        label[1] = IdsDisplayArea.IdsRY;
                        // 3行目 指示比
                        label[2] = IdsDisplayArea.IdsRZ;
                        break;
                    }
                case Dradevio.ColorMode.LvDwPe:// 主波長  λd in nm
                    {
                        // 1行目 指示比
                        label[0] = IdsDisplayArea.IdsRLv;
                        // 2行目 差分表示
                        label[1] = IdsDisplayArea.IdsDRamdaSd;
                        // 3行目 差分表示
                        label[2] = IdsDisplayArea.IdsDPe;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        
        /// <summary>
        /// cd/㎡ to fL value convert.
        /// </summary>
        /// <param name="dataArray">輝度値</param>
        /// <returns>fL値</returns>
        public double[] ConvertCdToFl(double[] dataArray)
        {
            // Always returns four elements. If the input has more than four, the index runs past
            // the array and throws.
            double[] destdata = { 0, 0, 0, 0 };
            int inc = 0;
            double src演算後のLv;
            foreach (double wkY in dataArray)
            {
                src演算後のLv = (double)wkY;
                // Only slot 0, the luminance, and slot 3, the separate luminance slot, are scaled.
                // Chromaticity and wavelength values pass unchanged.
                if (inc == 0 || inc == 3)
                {
                    // fL = cd/m² × ConverterFl. For 100 cd/m²: 100 × 0.2918635 = 29.18635 fL.
                    destdata[inc] = src演算後のLv * ConverterFl;
                }
                else
                {
                    destdata[inc] = src演算後のLv;
                }
                inc++;
            }
            return destdata;
        }
        /// <summary>
        /// fL to cd/㎡ value convert.
        /// </summary>
        /// <param name="dataArray">fL値</param>
        /// <returns>cd/㎡値</returns>
        public double[] ConvertFlToCd(double[] dataArray)
        {
            // The output always has four slots. For a three-value input, slot 3 stays 0.
            double[] destdata = { 0, 0, 0, 0 };
            int inc = 0;
            double srcLv;
            foreach (double wkLv in dataArray)
            {
                srcLv = (double)wkLv;
                if (inc == 0 || inc == 3)
                {
                    // Inverse of ConvertCdToFl. For 29.18635 fL: 29.18635 / 0.2918635 = 100 cd/m².
                    // DataNone would be scaled too, so it must be screened out before this call.
                    destdata[inc] = srcLv / ConverterFl;
                }
                else
                {
                    destdata[inc] = srcLv;
                }
                inc++;
            }
            return destdata;
        }

        /// <summary>
        /// マーカにXYZを変換する処理
        /// </summary>
        /// <param name="srData">輝度値・色度値</param>
        /// <param name="mode">カラーモード</param>
        /// <param name="xyz">XYZ値</param>
        /// <returns>計算結果</returns>
        private CalcErr ConvertToXYZ(double[] srData, Dradevio.ColorMode mode, out double[] xyz)
        {
            // Returns CalcOk unless a branch below sets otherwise. The CheckValueRange caller only
            // acts on CalcErrConversion.
            CalcErr ret = CalcErr.CalcOk;
            xyz = new double[3];

            // Exactly three input values and a defined mode are required. Otherwise xyz stays all
            // zeros and CalcParam is returned.
            if (srData.Count() != 3 || !Enum.IsDefined(typeof(Dradevio.ColorMode), mode))
            {
                return CalcErr.CalcParam;
            }

            // Preset to DataNone, so a failed colour conversion leaves XYZ marked as no data.
            xyz[0] = DataNone;
            xyz[1] = DataNone;
            xyz[2] = DataNone;

            double[] calculatedData;
            double[] wkData = new double[2];

            switch (mode)
            {
                case Dradevio.ColorMode.Lvxy:  /* Yxy       Y */
                // Luminance mode is treated as Yxy. Slots 1 and 2 must still hold usable x and y,
                // or the formula divides by y.
                case Dradevio.ColorMode.Lv:    /* 輝度       Y */
                    {
                        ret = this.ConvertYxyToXYZ(srData, out calculatedData);
                        calculatedData.CopyTo(xyz, 0);
                        break;
                    }
                case Dradevio.ColorMode.Lvudvd:  /* Y′u′v′     Y */
                    {
                        ret = this.ConvertYuvToXYZ(srData, out calculatedData);
                        calculatedData.CopyTo(xyz, 0);
                        break;
                    }
                case Dradevio.ColorMode.LvTcpDuv:  /* YCT        Y */
                    {
                        // The Tcp and Duv conversion always uses the 2° tables, whatever the
                        // actual observer.
                        double[] dataYCT = { srData[1], srData[2] };
                        ret = this.ConvertTduvToxy(dataYCT, ObservationView.Observer2, out wkData);
                        // Only CalcFailure is tested. Any other non-OK code would still proceed to
                        // the Yxy step.
                        if (ret != CalcErr.CalcFailure)
                        {
                            double[] dataYxy = { srData[0], wkData[0], wkData[1] };
                            ret = this.ConvertYxyToXYZ(dataYxy, out calculatedData);
                            calculatedData.CopyTo(xyz, 0);
                        }
                        break;
                    }
                case Dradevio.ColorMode.XYZ: // XYZ       XYZ
                    {
                        // Tristimulus data is already XYZ and is copied as is.
                        srData.CopyTo(xyz, 0);
                        break;
                    }       
                case Dradevio.ColorMode.LvDwPe: // λdpe     Y
                    {
                        // The third element tells dominant (+1) from complementary (-1). A
                        // complementary wavelength arrives negative and is made positive for the
                        // table lookup.
                        double[] dataLambda = { srData[1], srData[2], 0 };
                        if (srData[1] >= 0)
                        {
                            dataLambda[2] = 1;
                        }
                        else
                        {
                            dataLambda[0] = -dataLambda[0];
                            dataLambda[2] = -1;
                        }
                        ret = this.ConvertDwlToxyLight(dataLambda, ObservationView.Observer2, out wkData);
                        // CalcUnusable, returned for purity out of range or a degenerate line, is
                        // not CalcFailure. xy would then hold DataNone, and the Yxy step runs on
                        // it.
                        if (ret != CalcErr.CalcFailure)
                        {
                            double[] dataYxy = { srData[0], wkData[0], wkData[1] };
                            ret = this.ConvertYxyToXYZ(dataYxy, out calculatedData);
                            calculatedData.CopyTo(xyz, 0);
                        }
                        break;
                    }        
                default:
                    {
                        ret = CalcErr.CalcErrConversion;
                        break;
                    }
            }

            return ret;
        }

        /// <summary>
        /// Yxy→XYZ 変換処理
        /// </summary>
        /// <param name="data">輝度・Yxy値</param>
        /// <param name="xyz">XYZ値</param>
        /// <returns>計算結果</returns>
        private CalcErr ConvertYxyToXYZ(double[] data, out double[] xyz)
        {
            // A Y below zero is rejected. x and y themselves are not checked.
            xyz = new double[3];

            double srY = data[0];
            double srx = data[1];
            double sry = data[2];
            if (srY < 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    xyz[i] = DataNone;
                }
                return CalcErr.CalcFailure;
            }
            // The standard relations are X = x/y·Y and Z = (1-x-y)/y·Y. For Y = 100, x = 0.3127
            // and y = 0.3290: X ≈ 95.05 and Z ≈ 108.9. A y of 0 gives Infinity or NaN.
            xyz[1] = srY;
            // A y of 0 gives Infinity or NaN.
            xyz[0] = (srx / sry) * srY;
            xyz[2] = ((1 - srx - sry) / sry) * srY;
            return CalcErr.CalcOk;
        }

        /// <summary>
        /// Y,u′v′→XYZ 変換処理
        /// </summary>
        /// <param name="data">輝度・Y,u′v′値</param>
        /// <param name="xyz">XYZ値</param>
        /// <returns>計算結果</returns>
        private CalcErr ConvertYuvToXYZ(double[] data, out double[] xyz)
        {
            xyz = new double[3];

            double srY = data[0];
            double src1 = data[1];
            double src2 = data[2];

            // Negative u' or v' is rejected. Zero is let through, and the divisions below then
            // give Infinity or NaN.
            if (src1 < 0 || src2 < 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    xyz[i] = DataNone;
                }
                return CalcErr.CalcFailure;
            }
            // X = 9u'Y / 4v'. For Y = 100, u' = 0.1978 and v' = 0.4683: X ≈ 95.0.
            double riYxyX = 9 * src1 * srY / 4 / src2;
            xyz[0] = riYxyX;
            xyz[1] = srY;
            // Z = (4X - u'X - 15u'Y) / 3u'. For the same input this gives Z ≈ 108.9.
            xyz[2] = ((4 * xyz[0] - src1 * xyz[0] - 15 * src1 * srY) / 3 / src1);
            return CalcErr.CalcOk;
        }

        /// <summary>
        /// Tduv→xy 変換処理
        /// </summary>
        /// <param name="data">Tcp、Duv値</param>
        /// <param name="obs">観測視野</param>
        /// <param name="xy">x,y値</param>
        /// <returns>計算結果</returns>
        private CalcErr ConvertTduvToxy(double[] data, ObservationView obs, out double[] xy)
        {
            xy = new double[2];

            // 色温度  :1,563k～100,000k
            // 色度差  :絶対値0.1以下
            TcpListTable[] tableTcp = (ObservationView.Observer2 == obs) ? tableTcp02 : tableTcp10;

            // Tcp must lie between 1563 K and 100000 K, and |Duv| must be at most 0.1. Only the
            // 65-row tables are available, so the reciprocal-temperature index is limited to the
            // range the table covers.
            if (data[0] < TcpMin || TcpMax < data[0] || Math.Abs(data[1]) > 0.1)
            {
                xy[0] = DataNone;
                xy[1] = DataNone;
                return CalcErr.CalcFailure;
            }

            // srcT is the reciprocal temperature in mireds. For 6500 K: 1e6 / 6500 ≈ 153.8.
            double srcT = 1000000 / data[0];
            // The table row spacing is 10 mireds, so the nearest row is round(srcT/10), which is
            // 15 for 153.8. Byte.MinValue adds 0. Convert.ToInt32 uses banker's rounding.
            int inc = Math.Min(Byte.MinValue + Convert.ToInt32(srcT / 10), tableTcp.Length - 2);

            // a = (Tcp / 10) - i
            double a = srcT / 10 - Convert.ToDouble(inc);
            // u = r(i+1) + a((r(i+1) - r(i)) / 2) + (a^2(((r(i+1)+r(i)) / 2) - r(i)))
            double u = tableTcp[inc].TcpU + a * (tableTcp[inc + 1].TcpU - tableTcp[inc - 1].TcpU) / 2
                + (Math.Pow(a, 2) * (((tableTcp[inc + 1].TcpU + tableTcp[inc - 1].TcpU) / 2) - tableTcp[inc].TcpU));
            // v = t(i+1) + a((t(i+1) - t(i)) / 2) + (a^2(((t(i+1)+t(i)) / 2) - t(i)))
            double v = tableTcp[inc].TcpV + a * (tableTcp[inc + 1].TcpV - tableTcp[inc - 1].TcpV) / 2
                + (Math.Pow(a, 2) * (((tableTcp[inc + 1].TcpV + tableTcp[inc - 1].TcpV) / 2) - tableTcp[inc].TcpV));
            // m = M(i) + ((M(i+1) - M(i)) * (x-x(i))) / (x(i+1) - x(i))
            double M = tableTcp[inc].TcpM + (tableTcp[inc + 1].TcpM - tableTcp[inc].TcpM)
                * (srcT - tableTcp[inc].TcpMs) / (tableTcp[inc + 1].TcpMs - tableTcp[inc].TcpMs);
            // A slope of exactly zero would divide by zero in the line equations below.
            double mfrom = M;

            // 直線の計算
            double m, n, c, q, d, RD, RS1, RS2, wkRS1, wkRS2;
            double[] RD1 = new double[2];

            if (mfrom == 0)
            {
                xy[0] = DataNone;
                xy[1] = DataNone;
                return CalcErr.CalcFailure;
            }
            else
            {
                // 計算結果より求められる直線の切片
                m = v - (u / mfrom);
                // ( 1 / M^2 ) + 1
                n = (1 / Math.Pow(mfrom, 2)) + 1;
                // { ( m - v ) / M } - u
                c = ((m - v) / mfrom) - u;
                // q is the constant term of the quadratic for the point at distance |Duv| from (u,
                // v) along the isotherm.
                q = Math.Pow(u, 2) - Math.Pow(data[1], 2) + Math.Pow(m - v, 2);
            }

            // With Duv effectively zero, the result is the Planckian point itself and the
            // quadratic is skipped.
            if (Math.Abs(data[1]) < float.Epsilon)
            {
                RD1[0] = u;
                RD1[1] = v;
            }
            else
            {
                // xの計算
                d = Math.Pow(c, 2) - (n * q);
                // A near-zero discriminant means one root. It is taken directly, avoiding the
                // square root of a tiny negative.
                if (Math.Abs(d) < float.Epsilon)
                {
                    // 演算精度より -β / α として扱う
                    RD = (-c) / n;
                }
                else
                {
                    // A negative discriminant means the isotherm never reaches that distance from
                    // the locus, so no chromaticity exists.
                    if (d < 0)
                    {
                        xy[0] = DataNone;
                        xy[1] = DataNone;
                        return CalcErr.CalcFailure;
                    }
                    // 演算精度の都合上、演算する直線の傾き値により演算方法を切り換える
                    if (((mfrom < 0) && (data[1] > 0)) || ((mfrom > 0) && (data[1] < 0)))
                    {
                        // { -β - √d } / α
                        RD = (-c - Math.Sqrt(d)) / n;
                    }
                    else
                    {
                        // { -β + √d } / α
                        RD = (-c + Math.Sqrt(d)) / n;
                    }
                }
                // yの計算
                RD1[0] = RD;
                // RD1[0]/M+m
                RD1[1] = ((RD / mfrom) + m);
            }

            // (3/2)RD1[0]
            wkRS1 = (3 * RD1[0]) / 2;
            // RD1[0]-4RD1[1]+2
            RS2 = RD1[0] - (4 * RD1[1]) + 2;

            // (3/2)RD1[0]/(RD1[0]-4RD1[1]+2)
            RS1 = wkRS1 / RS2;

            // These are the standard u,v to x,y formulas: x = 3u / (2u - 8v + 4) and y = 2v / (2u
            // - 8v + 4), written with numerator and denominator halved.
            wkRS2 = RD1[1];

            // RD1[1]/(RD1[0]-4RD1[1]+2)
            RS2 = wkRS2 / RS2;

            // x comes from u and y from v. For u = 0.1978 and v = 0.3122, x ≈ 0.3127 and y ≈
            // 0.3290.
            xy[0] = RS1;
            xy[1] = RS2;
            return CalcErr.CalcOk;
        }

        /// <summary>
        /// Dwl→xy 変換処理
        /// </summary>
        /// <param name="data">Dwl、Pe値</param>
        /// <param name="obs">観測視野</param>
        /// <param name="xy">x,y値</param>
        /// <returns>計算結果</returns>
        private CalcErr ConvertDwlToxyLight(double[] data, ObservationView obs, out double[] xy)
        {
            // data is [wavelength, purity, sign]. The sign is +1 for dominant and -1 for
            // complementary wavelength, as set in ConvertToXYZ.
            xy = new double[2];
            // D光源点
            double[] wNo = { 100, (double)1 / 3, (double)1 / 3 };
            double lo, hi;

            Chromaticity[] locus;

            this.GetBateiData(obs, out locus);

            // The 10° observer allows wavelengths 360 to 701 nm and the 2° observer 360 to 699 nm.
            // Both need index sole+1 to stay inside the 342-entry table.
            lo = (ObservationView.Observer10 == obs) ? Convert.ToDouble(DwlDeg10Min) : Convert.ToDouble(DwlDeg02Min);
            hi = (ObservationView.Observer10 == obs) ? Convert.ToDouble(DwlDeg10Max) : Convert.ToDouble(DwlDeg02Max);

            if ((data[0] < lo) || (data[0] > hi))
            {
                xy[0] = DataNone;
                xy[1] = DataNone;
                return CalcErr.CalcFailure;
            }

            // 刺激純度範囲外
            if ((data[1] < 0) || (data[1] > 120))
            {
                xy[0] = DataNone;
                xy[1] = DataNone;
                return CalcErr.CalcUnusable;
            }

            // 刺激純度が0の場合はD光源の色度を返す
            if (data[1] == 0)
            {
                xy[0] = wNo[1];
                xy[1] = wNo[2];
                return CalcErr.CalcOk;
            }

            // 演算用のHを算出
            double[] dgree;

            // CalculateBateiDegree fails only if the white point coincides with a locus entry,
            // since the angle is then undefined.
            if (this.CalculateBateiDegree(locus, wNo, out dgree) != 0)
            {
                xy[0] = DataNone;
                xy[1] = DataNone;
                return CalcErr.CalcFailure;
            }
            else
            {
                return ConvertXy(locus, dgree, data, wNo, obs, ref xy);
            }
        }

        #region 使用列挙

        /// <summary>
        /// 色度テーブルﾃﾞｰﾀ取得
        /// </summary>
        /// <param name="obs">観測視野</param>
        /// <param name="locusTable">色度テーブルﾃﾞｰﾀﾊﾞｯﾌｧ</param>
        private void GetBateiData(ObservationView obs, out Chromaticity[] locusTable)
        {
            // This array is discarded straight away. The returned reference is the shared field
            // table, so callers must not modify it.
            locusTable = new Chromaticity[TableSize];
            if (obs == ObservationView.Observer10)
            {
                locusTable = locus10;
            }
            else
            {
                locusTable = locus02;
            }
        }

        /// <summary>
        /// バテイ角算出
        /// </summary>
        /// <param name="locus">軌跡テーブル</param>
        /// <param name="lvxy">演算データ</param>
        /// <param name="degree">演算データ</param>
        /// <returns>計算結果</returns>
        private CalcErr CalculateBateiDegree(Chromaticity[] locus, double[] lvxy, out double[] degree)
        {
            // Builds, for each locus entry, the angle of the line from the white point to that
            // entry, and then forces the angles to be monotonic so they can be interpolated by
            // wavelength.
            double mdeg;
            int JM;
            int inc;
            double deg;

            Chromaticity jm;

            // 演算に使用する軌跡データのローカル領域を初期化
            mdeg = 0;
            // Every locus table has TableSize entries, and one angle is produced per entry.
            degree = new double[TableSize];

            JM = 0;
            foreach (Chromaticity wkJM in locus)
            {
                // 演算に使用する軌跡データのローカル領域を初期化
                jm = new Chromaticity(0, 0);
                // lvxy[1] and lvxy[2] are the white point's x and y.
                jm.X = wkJM.X - lvxy[1];
                jm.Y = wkJM.Y - lvxy[2];
                if (this.CalculateBateiH(jm, out deg) != 0)
                {
                    //Error
                    return CalcErr.CalcFailure;
                }
                degree[JM] = deg;
                // Angles are made continuous by unwrapping anything above the first entry's angle
                // down by 360°, so the sequence does not jump at the 0°/360° boundary.
                if (degree[0] < degree[JM])
                {
                    degree[JM] = degree[JM] - 360;
                }
                JM++;
            }
            // Index 190 is the 550 nm row. It is the anchor from which the angles are forced
            // monotonic in both directions.
            mdeg = degree[TableIdx550nm];

            // Above the anchor, the angles are clamped to never increase, so small reversals in
            // the table at the red end cannot give two wavelengths the same angle order.
            for (inc = 191; inc < TableSize; inc++)
            {
                if (degree[inc] > mdeg)
                {
                    degree[inc] = mdeg;
                }
                mdeg = degree[inc];
            }

            mdeg = degree[TableIdx550nm];

            // Below the anchor, the angles are clamped to never decrease, so the blue end is
            // handled the same way.
            for (inc = 189; inc >= 0; inc--)
            {
                if (degree[inc] < mdeg)
                {
                    degree[inc] = mdeg;
                }
                mdeg = degree[inc];
            }

            return CalcErr.CalcOk;
        }

        /// <summary>
        /// 補正処理
        /// </summary>
        /// <param name="jm">演算データ</param>
        /// <param name="deg">演算データ</param>
        /// <returns>計算結果</returns>
        private CalcErr CalculateBateiH(Chromaticity jm, out double deg)
        {
            deg = DataNone;

            // A zero vector has no direction. The caller treats this as failure.
            if (jm.X == 0 && jm.Y == 0)
            {
                return CalcErr.CalcFailure;
            }

            // Atan2 gives -180° to 180°. Adding 360 to negatives maps the angle to 0° to 360°.
            deg = Math.Atan2(jm.Y, jm.X) * (180 / Math.PI);

            if (deg < 0)
            {
                deg = deg + 360;
            }

            return CalcErr.CalcOk;
        }

        #endregion

        /// <summary>
        /// 等色原点との差分値算出
        /// </summary>
        /// <param name="locus"></param>
        /// <param name="dgree"></param>
        /// <param name="dwl"></param>
        /// <param name="lvxy"></param>
        /// <param name="obs"></param>
        /// <param name="xy"></param>
        /// <returns>計算結果</returns>
        private CalcErr ConvertXy(Chromaticity[] locus, double[] dgree, double[] dwl, double[] lvxy, ObservationView obs, ref double[] xy)
        {
            // Finds the point on the line from the white point toward the locus at angle hdeg
            // whose distance is purity/100 of the way to the locus segment, or the line to the
            // purple boundary for complementary wavelengths.
            int sole;   // バテイ角値
            int base1;  // テーブル読み出し基準1
            int base2;  // テーブル読み出し基準2
            int i;      // 演算に使用する軌跡データの探査
            int j;      // 演算に使用する軌跡データの配列index
            double k;   // ベクトルの割合
            double xx;  // 直線の傾きを算出する演算に使用するバッファ
            double yy;  // 直線の傾きを算出する演算に使用するバッファ
            double kk;  // 直線、傾きとの交点の探索に使用する演算バッファ
            double z;    // バテイ値の線形補完演算に使用する
            double det;     //分配法則のdetバッファ
            double hdeg;    //演算に使用するバテイ角
            double ms;      //指示点原点との直線の係数バッファ

            Chromaticity wkJM;

            // The last valid index is 341 for 10° and 339 for 2°. It is used to check the
            // complementary-wavelength angle against the end of the table.
            int JMIN = ObservationView.Observer10 == obs ? IdxDeg10Max : IdxDeg02Max;
            int DWLMin = ObservationView.Observer10 == obs ? DwlDeg10Min : DwlDeg02Min;
            // sole is the integer table offset of the wavelength. For 555.4 nm on 2°: 555 - 360 =
            // 195. Convert.ToInt32 rounds, so z below can be negative.
            sole = ObservationView.Observer10 == obs ? Convert.ToInt32(dwl[0]) - DwlDeg10Min : Convert.ToInt32(dwl[0]) - DwlDeg02Min;
            base1 = sole;
            base2 = base1 + 1;
            // For a complementary wavelength, the segment is the straight line between the first
            // and last table entries. Otherwise it is the locus segment between the two
            // neighbouring wavelengths.
            j = dwl[2] < 0 ? 0 : base1;
            i = dwl[2] < 0 ? TableIdxMax : base2;

            // Purity as a fraction. For 60%, k = 0.6.
            k = dwl[1] / 100;

            xx = locus[j].X - locus[i].X;
            yy = locus[j].Y - locus[i].Y;

            // det scaled by k is the cross-product term that places the target point at fraction k
            // between the white point and the segment, along the direction hdeg.
            det = ((yy) * (locus[i].X - lvxy[1])) - ((xx) * (locus[i].Y - lvxy[2]));
            kk = det * k;
            // z is the fractional wavelength offset from sole, used to interpolate the angle
            // linearly between base1 and base2.
            z = dwl[0] - Convert.ToDouble(DWLMin + sole);
            hdeg = (dgree[base2] - dgree[base1]) * z + dgree[base1];
            hdeg = hdeg * Math.PI / 180;
            // ms is zero when the direction is parallel to the segment, in which case wkJM below
            // is Infinity or NaN.
            ms = yy - Math.Tan(hdeg) * xx;
            wkJM = new Chromaticity(0, 0);
            wkJM.X = kk / ms;
            wkJM.Y = Math.Tan(hdeg) * wkJM.X;

            // For a parallel direction, the method falls back to scaling toward the segment's
            // first point by k.
            if (ms == 0)
            {
                xy[0] = ((double)locus[j].X - lvxy[1]) * k + lvxy[1];
                xy[1] = ((double)locus[j].Y - lvxy[2]) * k + lvxy[2];
            }
            else
            {
                xy[0] = wkJM.X + lvxy[1];
                xy[1] = wkJM.Y + lvxy[2];
            }

            // A complementary result must fall on the purple-line side. An angle inside the
            // spectral angle range means no valid colour.
            if (dwl[2] < 0)
            {
                double deg;
                if (this.CalculateBateiH(wkJM, out deg) != 0)
                {
                    xy[0] = DataNone;
                    xy[1] = DataNone;
                    return CalcErr.CalcUnusable;
                }
                // The candidate angle has to lie outside the range spanned by the first entry and
                // the last valid entry, using the same 360° unwrap as the table.
                if ((dgree[0] >= deg) || (dgree[JMIN] <= (deg - 360)))
                {
                    xy[0] = DataNone;
                    xy[1] = DataNone;
                    return CalcErr.CalcUnusable;
                }
            }

            return CalcErr.CalcOk;
        }
    }
}
