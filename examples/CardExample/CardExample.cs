/*
 * Drives the card form's logic without its layout: fills lookup combos and check lists by
 * assigning controls to CmbManager and ChkManager, runs CheckFields and Services.GetAge on sample
 * input, then inserts, reads back, edits and deletes a card and an institution, printing each
 * result. Show reads a card through the CardList query.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using ZalreNix;
using ZalreNix.Core;
using ZalreNix.Entities;

// What the card form does with the program's calls, on the database in ApplicationData.
static class CardExample
{
    static readonly Manager db = Manager.Instance;
    static readonly Form form = new Form();

    /// <summary>
    /// Every control is parented to the one shown form: a ComboBox bound to a DataSource fills
    /// Items only once it has a BindingContext, which comes from its form.
    /// </summary>
    static T Add<T>(T control) where T : Control
    {
        form.Controls.Add(control);
        return control;
    }

    static string Names(IList items)
    {
        // cmbItems show their Name; other items their ToString.
        return string.Join(", ", items.Cast<object>().Select(i => i is cmbItems ? ((cmbItems)i).Name : i.ToString()));
    }

    static string Tree(TreeView tree)
    {
        // One level of children only: root A with children a1 and a2, then root B, gives "A (a1,
        // a2); B".
        return string.Join("; ", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? " (" + string.Join(", ", n.Nodes.Cast<TreeNode>().Select(s => s.Text)) + ")" : "")));
    }

    static void Main()
    {
        form.Show();
        Console.WriteLine(db.DbOpen());

        // Lookups: region, then its districts, then their institutions.
        CmbManager cmb = new CmbManager();
        // The combo is read right after being assigned to CmbManager; its DataSource is cast to
        // ArrayList, which throws for any other type.
        ComboBox obl = cmb.cmbOblUvz = Add(new ComboBox());
        cmbItems brest = db.SelectItem((ArrayList)obl.DataSource, "Брестская область");
        Console.WriteLine("SelectItem Брестская область -> " + brest.Value);
        // Each parent id is set before the next combo is assigned, so districts and institutions
        // are read after their parent is chosen.
        cmb.IdOblUvz = int.Parse(brest.Value);
        ComboBox rn = cmb.cmbRnUvz = Add(new ComboBox());
        Console.WriteLine("Районы: " + Names(rn.Items));
        cmb.IdRnUvz = 202;
        Console.WriteLine("Учреждения: " + Names((cmb.cmbNuvz = Add(new ComboBox())).Items));
        Console.WriteLine("Форма устройства: " + Names((cmb.cmbCare = Add(new ComboBox())).Items));
        Console.WriteLine("Обучение в ЦКРОиР: " + Names((cmb.cmbLearnCkro = Add(new ComboBox())).Items));

        ChkManager chk = new ChkManager();
        CheckedListBox family = chk.chkListFamily = Add(new CheckedListBox());
        CheckedListBox mother = chk.chkListMother = Add(new CheckedListBox());
        chk.chkListFather = Add(new CheckedListBox());
        Console.WriteLine("Семья: " + Names(family.Items));
        TreeView tuvz = chk.chkTreeTuvz = Add(new TreeView { CheckBoxes = true });
        TreeView dia = chk.chkTreeDia = Add(new TreeView { CheckBoxes = true });
        Console.WriteLine("Учреждения образования: " + Tree(tuvz));
        Console.WriteLine("Диагнозы: " + Tree(dia));
        Console.WriteLine("Поля отчета: " + Tree(chk.chkTreeSort = Add(new TreeView { CheckBoxes = true })));

        // The card as the form's fields give it.
        family.SetItemChecked(1, true);
        mother.SetItemChecked(0, true);
        tbl_KART card = new tbl_KART
        {
            FIO = "ИВАНОВ ИВАН", DATE_BORN = "15.06.2015", SEX = "М", IdOBL_BORN = 1, IdRAJON_BORN = 202,
            NP_BORN = "Брест", IdLOCALITY = 1, PHONE_BORN = "8-0162-000000", FioM = "ИВАНОВА АННА", FioF = "",
            IdCARE = 1, IdFAMILY_TYP = 1, IdOBL_UVZ = 1, IdRAJON_UVZ = 202, NUVZ = 1, NP_UVZ = "Брест",
            IdLEARN_CKRO = 3, IdINV = 1, DATE_U = "10.01.2020", DATE_ReU = "  .  .", DATE_INB = "10.01.2020",
            NED = "", DATE_RED = "01.02.2020", OSH = "", Life = "",
            FAMILY = new ArrayList(family.CheckedItems), MOTHER = new ArrayList(mother.CheckedItems), FATHER = new ArrayList(),
            Tuvz = new ArrayList { new chkItems(2, 8) }, Dia = new ArrayList { new chkItems(4, 1), new chkItems(3, 0) }
        };

        CheckFields check = new CheckFields();
        check.CheckField(card.FIO, "ФИО");
        check.CheckField(card.DATE_BORN, "Дата рождения");
        Console.WriteLine("msgError (все поля заполнены) -> " + check.msgError());
        Console.WriteLine("ControlDate(DATE_U, DATE_RED) -> " + check.ControlDate(card.DATE_U, card.DATE_RED, 0));
        KeyPressEventArgs key = new KeyPressEventArgs('и');
        check.ControlFIO(key);
        Console.WriteLine("ControlFIO('и') -> '" + key.KeyChar + "', отброшен: " + key.Handled);
        key = new KeyPressEventArgs('7');
        check.ControlFIO(key);
        Console.WriteLine("ControlFIO('7') -> отброшен: " + key.Handled);
        Console.WriteLine("GetAge(" + card.DATE_BORN + ") -> " + Services.GetAge(card.DATE_BORN) + ", GetAge(\"abc\") -> " + Services.GetAge("abc"));

        // The same card is inserted twice to print what a repeat insert returns; the row number is
        // then taken as MAX(NUM) from the table.
        Console.WriteLine("InsertKART -> " + db.InsertKART(card) + " (№ " + card.NUM + ")");
        Console.WriteLine("InsertKART снова -> " + db.InsertKART(card));
        int num = int.Parse(db.GetItem("SELECT MAX(NUM) FROM tbl_KART"));
        Show(num, chk);

        // NUM identifies the row to edit; the name changes, Tuvz is replaced and FAMILY emptied,
        // and Show prints the card again to compare.
        card.NUM = num;
        card.FIO = "ИВАНОВ ПЕТР";
        card.Tuvz = new ArrayList { new chkItems(3, 2) };
        card.FAMILY = new ArrayList();
        Console.WriteLine("EditKART -> " + db.EditKART(card));
        Show(num, chk);
        Console.WriteLine("DeleteKART -> " + db.DeleteKART(num));
        Console.WriteLine("Карточек с этим номером: " + db.GetItem("SELECT COUNT(NUM) FROM tbl_KART WHERE NUM=" + num));

        // The edit changes only NAME, keeping KOBL, KRAJON and NNP, the columns CardList joins
        // institutions on.
        UVZNAME uvz = new UVZNAME { KOBL = 1, KRAJON = 202, NNP = 3, NAME = "ГУО \"Средняя школа № 1 г. Бреста\"" };
        Console.WriteLine("InsertUVZNAME -> " + db.InsertUVZNAME(uvz));
        Console.WriteLine("InsertUVZNAME снова -> " + db.InsertUVZNAME(uvz));
        uvz.NAME = "ГУО \"Гимназия № 1 г. Бреста\"";
        Console.WriteLine("EditUVZNAME -> " + db.EditUVZNAME(uvz));
        cmb.cmbNuvz = Add(new ComboBox());
        Console.WriteLine("Учреждения: " + Names(cmb.cmbNuvz.Items));
        Console.WriteLine("DeleteUVZNAME -> " + db.DeleteUVZNAME(uvz));
    }

    // Reads a card back as the card list does, with its chosen rows.
    static void Show(int num, ChkManager chk)
    {
        // [0] assumes the query found the card; the LEFT JOINs keep it even when a district, care
        // or institution name has no match.
        tbl_KART k = db.Get_tblKART(new PrgBar(), CardList + " WHERE (k.NUM=" + num + ")")[0];
        Console.WriteLine("Get_tblKART -> № {0}: {1}, {2}, {3}, {4} / {5}", k.NUM, k.FIO, k.DATE_BORN, k.RAJON_UVZ, k.NameUVZ, k.CARE);
        Console.WriteLine("  семья: " + db.GetItem("SELECT COUNT(NUM) FROM tbl_FAMILY WHERE NUM=" + num) + ", GetChkItems ТУВЗ: "
            + string.Join(", ", db.GetChkItems("SELECT TUVZ, idVid FROM tbl_TUVZ WHERE NUM=" + num).Cast<chkItems>().Select(c => c.Value + "." + c.SubValue)));
        // currentKartNum is set before the select trees are assigned, so they load this card's
        // chosen rows.
        chk.currentKartNum = num;
        Console.WriteLine("  выбранные ТУВЗ: " + Tree(chk.chkTreeTuvzSelect = Add(new TreeView())));
        Console.WriteLine("  выбранные диагнозы: " + Tree(chk.chkTreeDiaSelect = Add(new TreeView())));
    }

    /// <summary>
    /// District name comes from SOATO by OB and KRN, care name from CARE, institution from
    /// tbl_UVZNAME by NNP, KRAJON and KOBL; the '' columns give empty text for the other name
    /// columns.
    /// </summary>
    const string CardList = "SELECT k.*, UVZ_RN.NAIMENOVAN AS RAJON_UVZ, UVZ.NAME AS NameUVZ, CARE.NAME AS CARE, '' AS OBL_UVZ, '' AS OBL_BORN, '' AS RAJON_BORN, '' AS LOCALITY, '' AS FAMILY_TYP "
        + "FROM ((tbl_KART AS k LEFT JOIN SOATO AS UVZ_RN ON (k.IdOBL_UVZ=UVZ_RN.OB) AND (k.IdRAJON_UVZ=UVZ_RN.KRN)) LEFT JOIN CARE ON k.IdCARE=CARE.NUM) "
        + "LEFT JOIN tbl_UVZNAME AS UVZ ON (k.NUVZ=UVZ.NNP) AND (k.IdRAJON_UVZ=UVZ.KRAJON) AND (k.IdOBL_UVZ=UVZ.KOBL)";
}
