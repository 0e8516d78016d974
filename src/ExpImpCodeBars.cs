using ZestManLib;

namespace ExpImpCodeBars
{
    public class ExpImpCodeBars : IZestawienieWlasne
    {
        /// <summary>
        /// Program flags are bit values that combine with OR, e.g. Subiekt plus both Rachmistrz
        /// kinds gives 1 | 2 | 4 = 7.
        /// </summary>
        private const int Subiekt = 1;
        private const int Rachmistrz_KPIR = 2;
        private const int Rachmistrz_Ryczalt = 4;
        private const int mikroGratyfikant = 8;

        //----------------------------------
        // Nazwa zestawienia
        public string Nazwa
        {
            get { return "ExpImpCodeBars"; }
        }
        // krótki Opis zestawienia
        public string Opis
        {
            get { return "Eksport/Import kodów kreskowych towarów"; }
        }
        // lista programów, dla których zestawienie będzie widoczne
        // (wartość będzie wyliczana z alternatywy logicznej wszystkich programów, których dotyczy zestawienie
        // wartości i opisy poszczególnych programów są określone stałymi zdefiniowanymi w informacjach o systemie
        // obecnie znane/używane to: 1=Subiekt, 2=Rachmistrz_KPIR, 4=Rachmistrz_Ryczalt, 8=mikroGratyfikant)
        public int Programy
        {
            // Only the value 1 is returned, so the report shows only in Subiekt.
            get { return Subiekt; }
        }
        //-----------------------------------
        // Metoda która zostanie wywołana w momencie kliknięcia przycisku
        // w oknie zestawif. W parametrze przesyłany jest interfejs IZestawienieComDane, poprzez ktory zestawienie
        // komunikuje się z programem, innymi zestawieniami, systemem zestawień, itp.
        // dostępnych szczegółach ZestawieniaWlasnego znajdą się fukcje, które w razie potrzeby pozwolą na
        // parę rzeczy: dostęp do połączenia do bazy danych, uruchomienie zestawienia systemowego,
        // komunikat o błędzie, itp ...
        public void Wykonaj(IZestawienieComDane pZestawienieComDane)
        {
            // The COM connection object is cast through object to ADODB.Connection, so the call
            // fails at run time if the host passes another type.
            using (frmMain frm = new frmMain((ADODB.Connection)(object)pZestawienieComDane.Connection, pZestawienieComDane.PersonelIdentyfikator))
            {
                // The form is shown modally and is disposed here after it closes.
                frm.ShowDialog();
            }
        }

    }
}
