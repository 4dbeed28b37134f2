using System;
using System.Windows.Forms;

namespace ZalreNix
{
    public class frmError : System.Windows.Forms.Form
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Оконные события формы

        /// <summary>
        /// Окно контроля данных
        /// </summary>
        public frmError(ZalreNix.Entities.ErrorMode _mode)
        {
            mode = _mode;
            InitializeComponent();
            // Has to come after InitializeComponent, which creates grdKart. Turning off
            // auto-generation limits the grid to the designer's columns.
            grdKart.AutoGenerateColumns = false;
        }

        void updateError(String tblField, String kodError, String query)
        {
            // {0} is the column, {1} the subquery that picks NUMs, {2} the code. The code is
            // appended to whatever the column already holds, so " П.1;" and then " П.3;" give "
            // П.1; П.3;". Because NUM In (...) is used, a NUM returned several times by a join
            // still gets the code only once.
            ZalreNix.Core.Manager.Instance.ScriptRun(String.Format("UPDATE tbl_KART SET {0} = {0} +'{2}' WHERE tbl_KART.NUM In ({1})", tblField, query, kodError));
        }

        // Событие загрузки формы
        void frmError_Load(object sender, EventArgs e)
        {
            // Puts the mouse pointer in the centre of the form.
            Cursor.Position = new System.Drawing.Point(Left + Width / 2, Top + Height / 2);
            this.Cursor = Cursors.WaitCursor;

            // Контроль данных
            // Поиск дублей
            if (mode == ZalreNix.Entities.ErrorMode.Double)
            {
                // Each mode clears its own column first. Without this, every run would append its
                // codes again.
                ZalreNix.Core.Manager.Instance.ScriptRun("UPDATE tbl_KART SET OSH_Double = ''");
                lblTitle.Text = "Продублированные записи";
                strError = new String[] { "Дубль - Присутствуют совпадения в записях." };
                // The count includes the record itself, so both records of a matching pair are
                // marked. Records with a null FIO or DATE_BORN never match.
                updateError("tbl_KART.OSH_Double", " Дубль;", "SELECT k.NUM FROM tbl_KART AS k WHERE (SELECT Count(d.NUM) FROM tbl_KART AS d WHERE (d.FIO=k.FIO) AND (d.DATE_BORN=k.DATE_BORN))>1");
            }
            // Контроль полноты заполнения
            if (mode == ZalreNix.Entities.ErrorMode.Fill)
            {
                ZalreNix.Core.Manager.Instance.ScriptRun("UPDATE tbl_KART SET OSH_Fill = ''");
                lblTitle.Text = "Полнота заполнения";
                strError = new String[] {
                    "П.1 - Не заполнены отдельные показатели закладки «1. Личные данные».",
                    "П.2 - Не заполнены отдельные показатели закладки «2. Обучение».",
                    "П.3 - Не заполнены отдельные показатели закладки «3. Медицинские сведения».",
                    "П.4 - Не заполнены отдельные показатели закладки «4. Общая информация».",
                };
                // The checks run one after another, so one record can collect several codes in
                // OSH_Fill.
                updateError("tbl_KART.OSH_Fill", " П.1;", "SELECT k.NUM FROM tbl_KART AS k WHERE (k.FIO Is Null) Or (k.SEX Is Null) Or (k.DATE_BORN Is Null) Or (k.IdOBL_BORN Is Null) Or (k.IdRAJON_BORN Is Null) Or (k.NP_BORN Is Null) Or (k.IdLOCALITY=0) Or (k.IdCARE=0) Or (k.IdFAMILY_TYP=0)");
                updateError("tbl_KART.OSH_Fill", " П.2;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE ((k.IdOBL_UVZ Is Null) or (k.IdRAJON_UVZ Is Null) or (k.NUVZ Is Null) or (k.NP_UVZ Is Null)) or ((tbl_TUVZ.TUVZ Is Null) Or (tbl_TUVZ.idVid=0)) OR (tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid>=1) And (tbl_TUVZ.idVid<=3)) And (k.CLASS=0)) Or (((tbl_TUVZ.TUVZ>=8) And (tbl_TUVZ.TUVZ<=10)) And (k.KURS=0))");
                updateError("tbl_KART.OSH_Fill", " П.3;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_DIA ON k.NUM=tbl_DIA.NUM WHERE ((k.IdTRANSPORT=0) Or (k.IdINV Is Null)) Or (tbl_DIA.DIA Is Null) Or (((tbl_DIA.DIA>=1) And (tbl_DIA.DIA<3)) And (tbl_DIA.idSubDIA=0) Or ((tbl_DIA.DIA>=4) And (tbl_DIA.DIA<9)) And (tbl_DIA.idSubDIA=0))");
                updateError("tbl_KART.OSH_Fill", " П.4;", "SELECT k.NUM FROM tbl_KART AS k WHERE (k.DATE_U Is Null) Or (k.DATE_INB Is Null) Or (k.DATE_RED Is Null)");

            }
            // Контроль ошибок заполнения
            if (mode == ZalreNix.Entities.ErrorMode.Data)
            {
                ZalreNix.Core.Manager.Instance.ScriptRun("UPDATE tbl_KART SET OSH_Data = ''");
                lblTitle.Text = "Ошибки заполнения";
                strError = new String[] {
                    "Закладка №1 - «Личные данные».",
                    "1.0 - Возраст больше 25 лет.",
                    "1.1 - Значение показателя «Дата рождения ребенка» (возраст ребенка) должно соответствовать значению показателя «Тип учреждения» из закладки №2.",
                    "1.2 - Значение показателя «Форма устройства ребенка» должно соответствовать значению показателя «Тип учреждения» из закладки №2.",
                    "1.3 - Значение показателя «Дата рождения ребенка» (возраст ребенка) должно соответствовать значению показателя «Диагноз» из закладки №3.",
                    "Закладка №2 - «Обучение».",
                    "2.1 - Показатель «Класс обучения» может заполняться только для лиц учетной категории, обучающихся в учреждениях, обеспечивающих получение общего среднего образования.",
                    "2.2 - Показатель «Курс обучения» может заполняться только для лиц учетной категории, обучающихся в учреждениях профессионально-технического, среднего специального и высшего образования.",
                    "2.3 - В специальных дошкольных учреждениях показатель «Форма обучения в других УО» не может принимать значений «Специальная группа УДО» и «Группа интегрированного обучения и воспитания в УДО».",
                    "2.4 - В специальных учреждениях общего среднего образования показатель «Форма обучения в других УО» не может принимать значений «Специальный класс УОСО» и «Класс интегрированного обучения и воспитания в УОСО».",
                    "2.5 - Если заполнен показатель «Форма обучения в ЦКРОиР, то одним из типов учреждений должен быть указан «ЦКРОиР».",
                    "2.6 - Указаны противоречивые значения показателей «Тип учреждения»/«Вид учреждения».",
                    "2.7 - Показатель «Форма обучения в ЦКРОиР» не может иметь значение «Ранняя комплексная помощь в ЦКРОиР» для детей в возрасте старше 2 лет.",
                    "Закладка №3 - «Медицинские сведения».",
                    "3.1 - Значение показателя «Диагноз» не соответствует значению показателя «Класс» ребенка.",
                    "Закладка №4 - «Общая информация».",
                    "4.0 - Некорректное значение показателя «Дата».",
                    "4.1 - Значение показателя «Дата заключения ЦКРОиР» должно быть меньше (или равно) значения показателя «Дата последней корректировки» и не должно превосходить текущую дату.",
                    "4.2 - Значение показателя «Дата переобследования» должно быть меньше (или равно) значения показателя «Дата последней корректировки» и не должно превосходить текущую дату."
                };
                // DateAdd('yyyy',-25,Date()) is the date 25 years before today. Anyone born on or
                // before it is flagged, including someone who turns 25 today.
                updateError("tbl_KART.OSH_Data", " 1.0;", "SELECT k.NUM FROM tbl_KART AS k WHERE (DATE_BORN<=DateAdd('yyyy',-25,Date()))");
                // Each allowed range is written as born after DateAdd(-min) and not on or before
                // DateAdd(-max), giving ages from min up to but not including max. For example,
                // TUVZ=2 with idVid=4 passes only ages 6 through 19.
                updateError("tbl_KART.OSH_Data", " 1.1;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE ((((tbl_TUVZ.TUVZ=1) Or (tbl_TUVZ.TUVZ=2 And ((tbl_TUVZ.idVid>=1) and (tbl_TUVZ.idVid<=3))) Or (tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid>=13) And (tbl_TUVZ.idVid<=18)))) And ((k.DATE_BORN)<=DateAdd('yyyy',-9,Date())))) OR ((tbl_TUVZ.TUVZ=2 And tbl_TUVZ.idVid=4) And ((k.DATE_BORN>DateAdd('yyyy',-6,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=2 And tbl_TUVZ.idVid=5) And ((k.DATE_BORN>DateAdd('yyyy',-3,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=2 And tbl_TUVZ.idVid=6) And ((k.DATE_BORN>DateAdd('yyyy',-6,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=2 And tbl_TUVZ.idVid=7) And ((k.DATE_BORN>DateAdd('yyyy',-3,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-21,Date())))) OR ((tbl_TUVZ.TUVZ=2 And tbl_TUVZ.idVid=8) And (k.DATE_BORN<=DateAdd('yyyy',-20,Date()))) OR ((tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid>=1) and (tbl_TUVZ.idVid<=3))) And ((k.DATE_BORN>DateAdd('yyyy',-5,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid=5) or (tbl_TUVZ.idVid=6))) And ((k.DATE_BORN>DateAdd('yyyy',-9,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid>=7) and (tbl_TUVZ.idVid<=9))) And ((k.DATE_BORN>DateAdd('yyyy',-11,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=3 And tbl_TUVZ.idVid=10) And ((k.DATE_BORN>DateAdd('yyyy',-13,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid=11) or (tbl_TUVZ.idVid=12))) And ((k.DATE_BORN>DateAdd('yyyy',-3,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=3 And tbl_TUVZ.idVid=22) And ((k.DATE_BORN>DateAdd('yyyy',-6,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=5) And ((k.DATE_BORN>DateAdd('yyyy',-1,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR (((tbl_TUVZ.TUVZ=6) or (tbl_TUVZ.TUVZ=7)) And ((k.DATE_BORN>DateAdd('yyyy',-10,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((k.idCARE<>3) and ((tbl_TUVZ.TUVZ=8) or (tbl_TUVZ.TUVZ=9)) And ((k.DATE_BORN>DateAdd('yyyy',-13,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((k.idCARE<>3) and (tbl_TUVZ.TUVZ=10) And ((k.DATE_BORN>DateAdd('yyyy',-16,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-20,Date())))) OR ((tbl_TUVZ.TUVZ=15 And tbl_TUVZ.idVid=1) And (k.DATE_BORN<=DateAdd('yyyy',-7,Date()))) OR ((tbl_TUVZ.TUVZ=16) And ((k.DATE_BORN>DateAdd('yyyy',-3,Date())) or (k.DATE_BORN<=DateAdd('yyyy',-24,Date())))) OR ((tbl_TUVZ.TUVZ=17) And (k.DATE_BORN<=DateAdd('yyyy',-24,Date())))");
                // Any record that has a tbl_TUVZ row with TUVZ above 3 while IdCARE=3 is left out
                // of this check by the NOT IN subquery.
                updateError("tbl_KART.OSH_Data", " 1.2;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (((tbl_TUVZ.TUVZ=8) Or (tbl_TUVZ.TUVZ=9)) And ((k.DATE_BORN>DateAdd('yyyy',-13,Date())) Or (k.DATE_BORN<DateAdd('yyyy',-24,Date()))) or ((tbl_TUVZ.TUVZ=10) And ((k.DATE_BORN>DateAdd('yyyy',-16,Date())) or (k.DATE_BORN<DateAdd('yyyy',-24,Date())))) And (IdCARE=3)) OR ((tbl_TUVZ.TUVZ=1 Or (tbl_TUVZ.TUVZ=2 And (tbl_TUVZ.idVid<>5 And tbl_TUVZ.idVid<>7)) Or (tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid>=1 And tbl_TUVZ.idVid<=3) Or (tbl_TUVZ.idVid>=13 And tbl_TUVZ.idVid<=20)))) And (IdCARE=3)) and  k.NUM not in (SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE ((tbl_TUVZ.TUVZ >3) And (IdCARE=3)))");
                updateError("tbl_KART.OSH_Data", " 1.3;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_DIA ON k.NUM=tbl_DIA.NUM WHERE ((tbl_DIA.DIA=6 and (tbl_DIA.idSubDIA=12 or tbl_DIA.idSubDIA=13)) and (k.DATE_BORN>DateAdd('yyyy',-7,Date())))");
                // CLASS>0 is flagged unless at least one of the record's tbl_TUVZ rows is one of
                // the types listed in the subquery.
                updateError("tbl_KART.OSH_Data", " 2.1;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (k.CLASS>0) and k.NUM not in (SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (tbl_TUVZ.TUVZ=3 And ((tbl_TUVZ.idVid>=0) And (tbl_TUVZ.idVid<=3))) OR (tbl_TUVZ.TUVZ=2 And ((tbl_TUVZ.idVid>=4 and tbl_TUVZ.idVid<=6) or (tbl_TUVZ.idVid>=8 and tbl_TUVZ.idVid<=9)) And ((k.DATE_BORN<=DateAdd('yyyy',-5,Date())) and (k.DATE_BORN>DateAdd('yyyy',-20,Date())))) OR (tbl_TUVZ.TUVZ=2 And tbl_TUVZ.idVid=7 And ((k.DATE_BORN<=DateAdd('yyyy',-5,Date())) and (k.DATE_BORN>DateAdd('yyyy',-21,Date())))) OR (tbl_TUVZ.TUVZ=16))");
                updateError("tbl_KART.OSH_Data", " 2.2;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (k.KURS>0) and k.NUM not in (SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (tbl_TUVZ.TUVZ>=8 And tbl_TUVZ.TUVZ<=10))");
                updateError("tbl_KART.OSH_Data", " 2.3;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (k.IdLEARN_UVZ=1 Or k.IdLEARN_UVZ=2) And (tbl_TUVZ.TUVZ=2 And ((tbl_TUVZ.idVid>=1) And (tbl_TUVZ.idVid<=3)))");
                updateError("tbl_KART.OSH_Data", " 2.4;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (k.IdLEARN_UVZ=5 or k.IdLEARN_UVZ=6) And (tbl_TUVZ.TUVZ=2 And ((tbl_TUVZ.idVid>=4) And (tbl_TUVZ.idVid<=8)))");
                updateError("tbl_KART.OSH_Data", " 2.5;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (k.IdLEARN_CKRO>0) And  k.NUM not in (SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_TUVZ ON k.NUM=tbl_TUVZ.NUM WHERE (tbl_TUVZ.TUVZ=2 And (tbl_TUVZ.idVid=8)))");
                // Counts the tbl_TUVZ rows per NUM after leaving out the pairs (2,8), (5,2) and
                // (16,1). A record with more than one remaining row is flagged.
                updateError("tbl_KART.OSH_Data", " 2.6;", "SELECT NUM FROM tbl_TUVZ WHERE tbl_TUVZ.NUM In (SELECT tbl_TUVZ.NUM FROM tbl_TUVZ WHERE(((tbl_TUVZ.TUVZ = 2 And tbl_TUVZ.idVid<>8) or (tbl_TUVZ.TUVZ<>2)) and ((tbl_TUVZ.TUVZ = 5 And tbl_TUVZ.idVid<>2) or (tbl_TUVZ.TUVZ <> 5)) and ((tbl_TUVZ.TUVZ = 16 And tbl_TUVZ.idVid<>1) or (tbl_TUVZ.TUVZ <> 16))) GROUP BY tbl_TUVZ.NUM HAVING (Count(tbl_TUVZ.NUM)>1))");
                // Flags records with IdLEARN_CKRO=3 and a birth date more than 2 years before
                // today.
                updateError("tbl_KART.OSH_Data", " 2.7;", "SELECT k.NUM FROM tbl_KART AS k WHERE (k.IdLEARN_CKRO=3) And (k.DATE_BORN<DateAdd('yyyy',-2,Date()))");
                updateError("tbl_KART.OSH_Data", " 3.1;", "SELECT k.NUM FROM tbl_KART AS k LEFT JOIN tbl_DIA ON k.NUM=tbl_DIA.NUM WHERE ((tbl_DIA.DIA=6 and (tbl_DIA.idSubDIA=12 or tbl_DIA.idSubDIA=13)) or  (tbl_DIA.DIA=11)) and k.NUM In (SELECT k.NUM FROM tbl_KART AS k WHERE k.CLASS=1)");
                updateError("tbl_KART.OSH_Data", " 4.0;", "SELECT k.NUM FROM tbl_KART AS k WHERE (DATE_U<Format('01.01.1985','dd.mm.yyyy') or DATE_U>Date()) OR (DATE_ReU<Format('01.01.1985','dd.mm.yyyy') or DATE_ReU>Date()) OR (DATE_INB<Format('01.01.1985','dd.mm.yyyy') or DATE_INB>Date()) OR (DATE_RED<Format('01.01.1985','dd.mm.yyyy') or DATE_RED>Date())");
                // A null DATE_U or DATE_RED makes the comparison unknown, so the record is not
                // flagged here. Missing dates are reported by check П.4 instead.
                updateError("tbl_KART.OSH_Data", " 4.1;", "SELECT k.NUM FROM tbl_KART AS k WHERE (DATE_U>DATE_RED) OR (DATE_U>Date())");
                updateError("tbl_KART.OSH_Data", " 4.2;", "SELECT k.NUM FROM tbl_KART AS k WHERE (DATE_ReU>DATE_RED) OR (DATE_ReU>Date())");
            }

            // Заполнение грида данными из БД
            if (mode == ZalreNix.Entities.ErrorMode.Double)
                listKartError = ZalreNix.Core.Manager.Instance.GetKartError("SELECT k.NUM, UVZ_OBL.NAIMENOVAN AS OBL_UVZ, UVZ_RN.NAIMENOVAN AS RAJON_UVZ, UVZ.NAME AS NameUVZ, k.SEX, k.FIO, k.DATE_BORN, k.OSH_Double, 0 as OSH_Fill, 0 as OSH_Data FROM ((tbl_KART AS k LEFT JOIN SOATO AS UVZ_OBL ON ((k.IdOBL_UVZ=UVZ_OBL.OB) AND (UVZ_OBL.KRN=0))) LEFT JOIN SOATO AS UVZ_RN ON (k.IdOBL_UVZ=UVZ_RN.OB) AND (k.IdRAJON_UVZ=UVZ_RN.KRN)) LEFT JOIN tbl_UVZNAME AS UVZ ON (k.NUVZ=UVZ.NNP) AND (k.IdRAJON_UVZ=UVZ.KRAJON) AND (k.IdOBL_UVZ=UVZ.KOBL) WHERE k.OSH_Double <> '' ORDER BY k.FIO, k.NUM");
            if (mode == ZalreNix.Entities.ErrorMode.Fill)
                listKartError = ZalreNix.Core.Manager.Instance.GetKartError("SELECT k.NUM, UVZ_OBL.NAIMENOVAN AS OBL_UVZ, UVZ_RN.NAIMENOVAN AS RAJON_UVZ, UVZ.NAME AS NameUVZ, k.SEX, k.FIO, k.DATE_BORN, k.OSH_Fill, 0 as OSH_Double, 0 as OSH_Data  FROM ((tbl_KART AS k LEFT JOIN SOATO AS UVZ_OBL ON ((k.IdOBL_UVZ=UVZ_OBL.OB) AND (UVZ_OBL.KRN=0))) LEFT JOIN SOATO AS UVZ_RN ON (k.IdOBL_UVZ=UVZ_RN.OB) AND (k.IdRAJON_UVZ=UVZ_RN.KRN)) LEFT JOIN tbl_UVZNAME AS UVZ ON (k.NUVZ=UVZ.NNP) AND (k.IdRAJON_UVZ=UVZ.KRAJON) AND (k.IdOBL_UVZ=UVZ.KOBL) WHERE k.OSH_Fill <> '' ORDER BY k.FIO, k.NUM");
            if (mode == ZalreNix.Entities.ErrorMode.Data)
                listKartError = ZalreNix.Core.Manager.Instance.GetKartError("SELECT k.NUM, UVZ_OBL.NAIMENOVAN AS OBL_UVZ, UVZ_RN.NAIMENOVAN AS RAJON_UVZ, UVZ.NAME AS NameUVZ, k.SEX, k.FIO, k.DATE_BORN, k.OSH_Data, 0 as OSH_Fill, 0 as OSH_Double FROM ((tbl_KART AS k LEFT JOIN SOATO AS UVZ_OBL ON ((k.IdOBL_UVZ=UVZ_OBL.OB) AND (UVZ_OBL.KRN=0))) LEFT JOIN SOATO AS UVZ_RN ON (k.IdOBL_UVZ=UVZ_RN.OB) AND (k.IdRAJON_UVZ=UVZ_RN.KRN)) LEFT JOIN tbl_UVZNAME AS UVZ ON (k.NUVZ=UVZ.NNP) AND (k.IdRAJON_UVZ=UVZ.KRAJON) AND (k.IdOBL_UVZ=UVZ.KOBL) WHERE k.OSH_Data <> '' ORDER BY k.FIO, k.NUM");
            // Only the current mode's column was recomputed. The other two keep the codes from
            // their last run.
            if (listKartError.Count != 0)
            {
                // Combines all three code columns into OSH, including codes left from earlier runs
                // of the other modes.
                ZalreNix.Core.Manager.Instance.ScriptRun("UPDATE tbl_KART SET OSH = OSH_Double & '' & OSH_Fill & '' & OSH_Data");
                grdKart.DataSource = listKartError;
                lblErrorCount.Text = "Найдено: " + listKartError.Count;
                if (listKartError.Count != 0)
                    isCount = true;
            }
            else
            {
                // Closing inside Load means the form is never shown.
                MessageBox.Show("Поздравляем, ошибок не обнаружено!");
                Close();
            }
            this.Cursor = Cursors.Default;
        }

        // Событие кнопки печати
        void btnPrint_Click(object sender, EventArgs e)
        {
            // Lets pending UI messages run before the long export.
            System.Windows.Forms.Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            // The Excel template is read from the user's application data folder.
            String KartError_file = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\KartError.xlt";
            Report.Print.PrintError _print = new Report.Print.PrintError(KartError_file, listKartError, lblTitle.Text, strError);
            // The export runs on its own thread, but Join blocks the UI thread until it ends, so
            // the form does not respond during the export.
            System.Threading.Thread TH = new System.Threading.Thread(_print.ExportToExcel);
            TH.Start();
            TH.Join();
            this.Cursor = Cursors.Default;
            // Brings this form back to the front after the export.
            Activate();
            MessageBox.Show("Экспорт данных в Excel завершен.");
        }
        // Событие закрытия формы
        void frmError_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The sender passed is a new object, not this form.
            if (frmClosing != null)
                frmClosing(new object(), new EventArgs());
        }


        void grdKart_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Deferred with BeginInvoke, so minimizing and reselecting run after the grid has
            // finished entering the cell.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                // Reacts only to the FIO column. A negative row index is skipped.
                if (e.RowIndex >= 0 && e.ColumnIndex == grdKart.Columns["FIO"].Index)
                {
                    // The NUM cell must hold a boxed int. curNum is set before CellEnter is raised
                    // so that handlers can read it.
                    this.curNum = (int)grdKart.Rows[e.RowIndex].Cells["NUM"].Value;
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    if (CellEnter != null)
                        CellEnter(new object(), new EventArgs());
                    grdKart.ClearSelection();
                    grdKart.Rows[e.RowIndex].Selected = true;

                }
            }));
        }
        #endregion
        #region Events
        public event EventHandler CellEnter;
        #endregion
        #region Protected Fields
        /// <summary>
        /// Set to true only when the load found at least one record.
        /// </summary>
        protected internal bool isCount = false;
        /// <summary>
        /// NUM of the record whose FIO cell was entered last. Stays 0 until a cell is entered.
        /// </summary>
        protected internal int curNum = 0;
        #endregion
        #region Variables
        ZalreNix.Entities.ErrorMode mode;
        System.Collections.Generic.List<Report.Entities.KartError> listKartError;
        String[] strError;
        #endregion
        #region Events
        public event EventHandler frmClosing;
        #endregion


        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.chkShow = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grdKart = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATE_BORN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OBL_UVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RAJON_UVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameUVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OSH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdKart)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblErrorCount);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(933, 35);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.AutoSize = true;
            this.lblErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblErrorCount.Location = new System.Drawing.Point(3, 9);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(70, 17);
            this.lblErrorCount.TabIndex = 1;
            this.lblErrorCount.Text = "Найдено:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.Location = new System.Drawing.Point(422, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(138, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Контроль данных";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkShow);
            this.pnlBottom.Controls.Add(this.btnPrint);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlBottom.Location = new System.Drawing.Point(0, 515);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(933, 34);
            this.pnlBottom.TabIndex = 1;
            // 
            // chkShow
            // 
            this.chkShow.AutoSize = true;
            this.chkShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkShow.ForeColor = System.Drawing.Color.Red;
            this.chkShow.Location = new System.Drawing.Point(44, 8);
            this.chkShow.Name = "chkShow";
            this.chkShow.Size = new System.Drawing.Size(153, 21);
            this.chkShow.TabIndex = 1;
            this.chkShow.Text = "Выделение цветом";
            this.chkShow.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnPrint.Image = global::ZalreNix.Properties.Resources.excel;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(851, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 34);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Печать";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdKart);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(933, 480);
            this.pnlMain.TabIndex = 2;
            // 
            // grdKart
            // 
            this.grdKart.AllowUserToAddRows = false;
            this.grdKart.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdKart.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.NUM,
            this.FIO,
            this.DATE_BORN,
            this.SEX,
            this.OBL_UVZ,
            this.RAJON_UVZ,
            this.NameUVZ,
            this.OSH});
            this.grdKart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdKart.Location = new System.Drawing.Point(0, 0);
            this.grdKart.Name = "grdKart";
            this.grdKart.RowHeadersVisible = false;
            this.grdKart.Size = new System.Drawing.Size(933, 480);
            this.grdKart.TabIndex = 0;
            this.grdKart.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdKart_CellEnter);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ID.DefaultCellStyle = dataGridViewCellStyle1;
            this.ID.HeaderText = "Номер";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 50;
            // 
            // NUM
            // 
            this.NUM.DataPropertyName = "NUM";
            this.NUM.HeaderText = "NUM";
            this.NUM.Name = "NUM";
            this.NUM.ReadOnly = true;
            this.NUM.Visible = false;
            // 
            // FIO
            // 
            this.FIO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FIO.DataPropertyName = "FIO";
            this.FIO.HeaderText = "ФИО";
            this.FIO.Name = "FIO";
            this.FIO.ReadOnly = true;
            // 
            // DATE_BORN
            // 
            this.DATE_BORN.DataPropertyName = "DATE_BORN";
            this.DATE_BORN.HeaderText = "Дата рождения";
            this.DATE_BORN.Name = "DATE_BORN";
            this.DATE_BORN.ReadOnly = true;
            this.DATE_BORN.Width = 70;
            // 
            // SEX
            // 
            this.SEX.DataPropertyName = "SEX";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SEX.DefaultCellStyle = dataGridViewCellStyle2;
            this.SEX.HeaderText = "Пол";
            this.SEX.Name = "SEX";
            this.SEX.ReadOnly = true;
            this.SEX.Width = 30;
            // 
            // OBL_UVZ
            // 
            this.OBL_UVZ.DataPropertyName = "OBL_UVZ";
            this.OBL_UVZ.HeaderText = "Область";
            this.OBL_UVZ.Name = "OBL_UVZ";
            this.OBL_UVZ.ReadOnly = true;
            this.OBL_UVZ.Width = 150;
            // 
            // RAJON_UVZ
            // 
            this.RAJON_UVZ.DataPropertyName = "RAJON_UVZ";
            this.RAJON_UVZ.HeaderText = "Район";
            this.RAJON_UVZ.Name = "RAJON_UVZ";
            this.RAJON_UVZ.ReadOnly = true;
            this.RAJON_UVZ.Width = 180;
            // 
            // NameUVZ
            // 
            this.NameUVZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NameUVZ.DataPropertyName = "NameUVZ";
            this.NameUVZ.HeaderText = "Наименование учреждения";
            this.NameUVZ.Name = "NameUVZ";
            this.NameUVZ.ReadOnly = true;
            // 
            // OSH
            // 
            this.OSH.DataPropertyName = "OSH";
            this.OSH.HeaderText = "Коды ошибок";
            this.OSH.Name = "OSH";
            this.OSH.ReadOnly = true;
            // 
            // frmError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 549);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTitle);
            this.Name = "frmError";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Контроль данных";
            this.Load += new System.EventHandler(this.frmError_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmError_FormClosed);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdKart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.DataGridView grdKart;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblErrorCount;
        protected internal System.Windows.Forms.CheckBox chkShow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn NUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn FIO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATE_BORN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEX;
        private System.Windows.Forms.DataGridViewTextBoxColumn OBL_UVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn RAJON_UVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameUVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn OSH;
    }
}
