/// <summary>The browse menu of the fee windows: the commands a window defines appear, by their names' paths.</summary>
public class Z_UPDATEMENU : VO.Menu
{
    public Z_UPDATEMENU() : base(
        "Rôzne_Nová_veta", "Rôzne_Oprava", "Rôzne_Vymaž_vetu", "KopiaZaznamu", "Rôzne_Vyplň", "Rôzne_Obraz", "Rôzne_Riadok",
        "Rôzne_Začiatok_súboru", "Rôzne_Späť", "Rôzne_Dopredu", "Rôzne_Koniec_súboru", "Rôzne_Info", "Rôzne_Žurnál_práce",
        "Začiatok_súboru", "Dopredu", "Koniec_súboru",
        "Užívateľ__1", "Užívateľ__2", "Užívateľ__3", "Užívateľ__4", "Užívateľ__5", "Užívateľ__6", "Užívateľ__7", "Uzivatel", "UzivatelPrepocet",
        "_Index", "_Hľadaj", "_Filter", "_Pokračuj", "_Suma", "_Tlač", "HelpPreOkno", "_Návrat")
    { }
}

/// <summary>The menu of a fee window's edit form.</summary>
public class PaymentMenu : VO.Menu
{
    public PaymentMenu() : base("OK", "Opustiť", "_Späť", "_Dopredu") { }
}
