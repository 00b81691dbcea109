using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmRealtorCa : FrmWithCallBack
    {
        private string GetCategoryId(string Category)
        {
            string retrn = "";

            if (Category == Module1.SERT("ﰍﰶﰫﰶﰷﰭﰶ", 425000025))
                retrn = Module1.SERT("ᇙᇘᆙᇂᇙᇄᇙᇘᇂᇙᆙᇄᇓᇗᇚᆛᇓᇅᇂᇗᇂᇓ", 722997686);
            else if (Category == Module1.SERT("", 1882745325))
                retrn = Module1.SERT("", 1991175266);
            else if (Category == Module1.SERT("⥷⥌⥌⥙⥏⥙", 670509368))
                retrn = Module1.SERT("ȊȋɊȊȑȑȄȒȄɊȗȀȄȉɈȀȖȑȄȑȀ", 676332133);
            else if (Category == Module1.SERT("퉋퉨퉩퉣퉨퉩", 1019400711))
                retrn = Module1.SERT("", 972550387);
            else if (Category == Module1.SERT("", 787771209))
                retrn = Module1.SERT("", 1326679870);
            else if (Category == Module1.SERT("", 68314381))
                retrn = Module1.SERT("", 898263574);
            else if (Category == Module1.SERT("಄ಳ಼ಱಽಧತಷಠ", 850136274))
                retrn = Module1.SERT("๘๙ต์๛๔๙๕๏์\u0E5F่ต่\u0E5F๛๖ท\u0E5F้๎๛๎\u0E5F", 1008799290);
            else if (Category == Module1.SERT("", 408138400))
                retrn = Module1.SERT("රය\u0DFBඹලටටලටටඵඡඳඵ\u0DFBඦනඵම\u0DF9නටචඵචන", 653921748);
            else if (Category == Module1.SERT("᠕ᠪᠠᠷᠬᠱᠪᠢ", 1851529283))
                retrn = Module1.SERT("", 521269508);
            else if (Category == Module1.SERT("", 1715299335))
                retrn = Module1.SERT("\u058Cփ\u05CE֖ֈ֏֏ֈ֑քֆ\u05CE֓քր֍\u05CCք֒֕ր֕ք", 362939873);
            else if (Category == Module1.SERT("", 2134605832))
                retrn = Module1.SERT("", 1859806540);
            else if (Category == Module1.SERT("", 20549149))
                retrn = Module1.SERT("ໟໞຟ໒\u0EC5ໂໜ໙ໞ໗ໄໟໞຟໂ໕໑ໜຝ໕ໃໄ໑ໄ໕", 2013728432);
            else if (Category == Module1.SERT("㍈㍦㍬㍱㍮㍫㍫㍢", 846410503))
                retrn = Module1.SERT("", 230642038);
            else if (Category == Module1.SERT("", 1411109418))
                retrn = Module1.SERT("", 2006818820);
            else if (Category == Module1.SERT("", 619735723))
                retrn = Module1.SERT("", 873323300);
            else if (Category == Module1.SERT("ำฐฃฃธด", 1638141553))
                retrn = Module1.SERT("", 1513940658);
            else if (Category == Module1.SERT("", 1099717742))
                retrn = Module1.SERT("", 857858807);
            else if (Category == Module1.SERT("", 1835528203))
                retrn = Module1.SERT("", 1012669037);
            else if (Category == Module1.SERT("", 1864857498))
                retrn = Module1.SERT("", 1335864575);
            else if (Category == Module1.SERT("ΫΛΈ΄ΙΝΆ·", 1138820073))
                retrn = Module1.SERT("", 641754210);
            else if (Category == Module1.SERT("ሒሤሱሠሷሩሪሪ", 1330713157))
                retrn = Module1.SERT("", 1284877826);
            else if (Category == Module1.SERT("", 1440868882))
                retrn = Module1.SERT("", 1145291008);
            else if (Category == Module1.SERT("", 1451994599))
                retrn = Module1.SERT("㉖㉗㈖㉉㉜㉍㉜㉋㉛㉖㉋㉖㉌㉞㉑㈖㉋㉜㉘㉕㈔㉜㉊㉍㉘㉍㉜", 1362768441);
            else if (Category == Module1.SERT("", 1361687863))
                retrn = Module1.SERT("", 132307803);
            else if (Category == Module1.SERT("", 755017113))
                retrn = Module1.SERT("", 435511312);
            else if (Category == Module1.SERT("꧁ꧥꧠ꧸ꧣꧢ", 1478076812))
                retrn = Module1.SERT("", 677631257);
            else if (Category == Module1.SERT("⟄⟨⟻⟢⟡⟨⟤", 1164584841))
                retrn = Module1.SERT("", 663269169);
            else if (Category == Module1.SERT("", 1545783448))
                retrn = Module1.SERT("", 399458987);
            else if (Category == Module1.SERT("", 960714454))
                retrn = Module1.SERT("", 723812401);
            else if (Category == Module1.SERT("\u1FF0῀ΐ῟ῡῇ῀῀ῗΉῂῆ῝\u1FDC", 56434610))
                retrn = Module1.SERT("", 2091334953);

            return retrn;
        }
    }
}
