/*
 * Holds every user-facing text string as a public static field, so any script can read it without
 * an instance. The fields start with English values. SetLocalization takes a language code and
 * overwrites a chosen set of fields with that language's translation, leaving the rest untouched.
 * The fields are shared, mutable state, so the last call decides the text seen by all readers.
 * SetLocalization therefore has to run before the interface reads the strings it needs: text read
 * earlier keeps the language that was active then.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, but every member is static, so nothing here depends on a component
/// instance or on the scene. Unity does not serialize static fields, so these values cannot be
/// edited in the Inspector and are not saved with a scene or prefab. They exist once for the
/// running game and keep their last assigned value until something reassigns them.
/// </summary>
public class Words : MonoBehaviour
{
    /// <summary>
    /// Each field below is plain, writable shared state, not a constant. SetLocalization and any
    /// other script can assign it at any time, and a reader always gets whatever value was assigned
    /// most recently.
    /// </summary>
    public static string MenuSelectLevelText = "LEVELS";
    public static string MenuOptionsText = "OPTIONS";

    /// <summary>
    /// None of the cases in SetLocalization assigns these five fields. They keep their English
    /// values under every language code, including codes whose case sets most of the other fields.
    /// </summary>
    public static string TutorialNextWaveText = "Next Wave";
    public static string TutorialBaseLifeText = "Base Life";
    public static string TutorialMoneyText = "Money";
    public static string TutorialTowerSpotPlaceText = "Tower Spot";
    public static string TutorialTimeControlText = "Time Control";

    /// <summary>
    /// These three step labels are full strings that already include the digit. Translations that
    /// keep them the same way, such as "Schritt 1", need no number added at runtime. Some
    /// translations put two spaces before the digit, and that spacing is part of the stored value.
    /// </summary>
    public static string TutorialText = "TUTORIAL";
    public static string TutorialStep1Text = "Step 1";
    public static string TutorialStep2Text = "Step 2";
    public static string TutorialStep3Text = "Step 3";

    /// <summary>
    /// Each tutorial page has its own numbered group of fields, so a page reads its lines by field
    /// name rather than by an index. Page 1 has two lines, page 2 has four and page 3 has three,
    /// and every case that translates the tutorial assigns all nine.
    /// </summary>
    public static string TutorialPage1Text1 = "Drag tower from bottom panel on tower spot";
    public static string TutorialPage1Text2 = "Price for placing tower";

    /// <summary>
    /// The four page-2 lines describe the tower window: how to open it, its upgrade and sell
    /// buttons, and the upgrade cost. Each line is a separate field, so each can be placed next to
    /// its own element.
    /// </summary>
    public static string TutorialPage2Text1 = "Click on tower to open upgrade window";
    public static string TutorialPage2Text2 = "Upgrade button";
    public static string TutorialPage2Text3 = "Sell button";
    public static string TutorialPage2Text4 = "Cost for update";

    /// <summary>
    /// Every case that translates the tutorial also assigns these three page-3 lines, so they
    /// change language together with pages 1 and 2.
    /// </summary>
    public static string TutorialPage3Text1 = "Don't let enemies get closer to your home!";
    public static string TutorialPage3Text2 = "Use these buttons to control time speed";
    public static string TutorialPage3Text3 = "Press this button when all enemies are gone";

    /// <summary>
    /// Ends with a colon and a space, so any count joined after it reads like "Enemies left: 12".
    /// Some translations end with two spaces, which widens that gap.
    /// </summary>
    public static string LevelEnemiesCountText = "Enemies left: ";
    public static string LevelLoseText = "You lose!";
    public static string LevelWinText = "Level Complete!";
    public static string LevelPauseText = "Pause";
    public static string LevelTimeSpeedText = "Speed: ";
    public static string LevelNextWaveText = "Next Wave: ";
    public static string LevelWaveText = "";
    /// <summary>
    /// The translations end this and HardLevelWaveText with an exclamation mark or plain words and
    /// no trailing newline, unlike the "\n " endings several cases give to LevelNextWaveText and
    /// LevelWaveText.
    /// </summary>
    public static string LevelLastWaveText = "Last Wave!";
    public static string HardLevelWaveText = "Infinite waves";

    /// <summary>
    /// Assigned in every case that has translations, so its language stays in step with the
    /// tutorial text about pressing the button once the enemies are gone.
    /// </summary>
    public static string FirstWaveText = "Press button";

    /// <summary>
    /// All three tower stat labels end with a colon and a space, so a number joined directly after
    /// them reads as "Attack: 40". Several translations put a space before the colon as well, for
    /// example "Angriff : ".
    /// </summary>
    public static string UpdateAttackText = "Attack: ";
    public static string UpdateDistanceText = "Distance: ";
    public static string UpdateAmmoText = "Ammo: ";

    /// <summary>
    /// LevelText ends with a space so that joining a level number gives "Level 3". HardLevelText
    /// has no trailing space, so it reads as a complete label with nothing added.
    /// </summary>
    public static string LevelText = "Level ";
    public static string HardLevelText = "Hard Level";

    /// <summary>
    /// BonusShop ends with a colon and a space, like the other label fields. The three description
    /// fields after BonusShopDesc cover the bomb, ice and aura bonuses in that order.
    /// </summary>
    public static string BonusShop = "Shop of bonuses: ";
    public static string BonusShopDesc = "Tap on the improving button and add to your inventory";
    public static string BombDesc = "It harms in small radius";
    public static string IceDesc = "It freezes all enemies on the map";
    public static string AuraDesc = "It gives losses of bonuses and attack speed of your cannons";
    public static string PurchaseText = "Get crystals";
    /// <summary>
    /// Every case with translations sets PurchaseText and ResetText, so shop button captions change
    /// language together with the descriptions above them.
    /// </summary>
    public static string ResetText = "Cancel overcharge";

    /// <summary>
    /// The t1Ph text is about photo access and the t1Ca text is about camera access. Each is
    /// followed by the steps t2, t3, t4, then the matching t5Ph or t5Ca, then t6. Only t5 differs
    /// between the two lists, so the shared step fields are written once and used by both.
    /// </summary>
    public static string t1Ph = "Your privacy settings are preventing us from accessing your photos. You can fix this by doing the following:";
    public static string t1Ca = "Your privacy settings are preventing us from accessing your camera. You can fix this by doing the following:";
    /// <summary>
    /// t2, t3, t4 and t6 are single steps shared by both the photo and camera instructions. The DE,
    /// IT, ES, PT, FR, ZH, JA, RU and KO cases assign all of them, while PL assigns none of them.
    /// </summary>
    public static string t2 = "Close this app.";
    public static string t3 = "Open the Settings.";
    public static string t4 = "Select this app from the list.";
    /// <summary>
    /// Only this step differs between the photo list and the camera list. A case that assigns one
    /// of the pair also assigns the other, so the two lists never mix languages at this step.
    /// </summary>
    public static string t5Ph = "Turn the Photos on.";
    public static string t5Ca = "Turn the Camera on.";
    public static string t6 = "Open this app and try again.";
    /// <summary>
    /// T1 explains that no Facebook account is set up. T4 and T5 are the steps that go with it, and
    /// there are no fields named T2 or T3. Every case that assigns t1Ph also assigns T1, T4 and T5.
    /// </summary>
    public static string T1 = "There are no Facebook accounts configured. You can add or create a Facebook account in settings.";
    public static string T4 = "Select Facebook in the list.";
    public static string T5 = "Log into Facebook.";

    /// <summary>
    /// Matches the code against fixed, case-sensitive strings, so "de" or "De" reaches no case and
    /// nothing changes. There is no default branch, so an unknown code also leaves every field as
    /// it was. A null code matches no case either and returns without an exception. Each call only
    /// writes fields and never resets them first, so fields a case does not assign keep whatever
    /// earlier calls left. For example, calling it with "DE" and then "PL" leaves the t1Ph through
    /// T5 texts in German.
    /// </summary>
    public static void SetLocalization(string nLocalization)
    {
        // Each case assigns its fields one by one and then breaks. The switch only ever runs a
        // single case, so two languages never mix within one call, but they can mix across calls
        // through the fields a case skips.
        switch (nLocalization)
        {
            // Assigns nothing and relies on the English values set in the field initializers.
            // Those values are in place only if no other case has run since the fields were
            // initialized. After a call with "FR", calling with "EN" leaves the French text in
            // place.
            case "EN":
                break;

			// Assigns all the menu, tutorial, level, upgrade, shop and permission text, but not
			// the five Tutorial*Text labels declared before TutorialText, which stay English.
			// Several values keep a trailing space, such as "STUFEN " and "Taste Verkaufen ", and
			// that space becomes part of whatever text is joined after them.
			case "DE":
				MenuSelectLevelText = "STUFEN ";
				MenuOptionsText = "OPTIONEN";

				TutorialText = "Lernprogramm ";
				TutorialStep1Text = "Schritt 1";
				TutorialStep2Text = "Schritt 2";
				TutorialStep3Text = "Schritt 3";
				TutorialPage1Text1 = "Ziehe den Turm von der unteren Palette auf die Turmstelle";
				TutorialPage1Text2 = "Bauabgabe für den Turm";
				TutorialPage2Text1 = "Klicke auf den Turm, um das Verbesserungsfenster zu öffnen. ";
				TutorialPage2Text2 = "Taste Verbesserung";
				TutorialPage2Text3 = "Taste Verkaufen ";
				TutorialPage2Text4 = "Verbesserungspreis";
				TutorialPage3Text1 = "Lasse die Feinde zu den Toren der Stadt nicht!";
				TutorialPage3Text2 = "Stelle mit diesen Tasten die Zeitgeschwindigkeit ein.";
				TutorialPage3Text3 = "Drücke auf diese Taste, wenn alle Feinde weg sind.";
				LevelEnemiesCountText = "Die Zahl von gebliebenen Feinden: ";
				LevelLoseText = "Verloren!";
				LevelWinText = "Du hast die Stufe erfolgreich abgeschlossen!";
				LevelPauseText = "Pause";
				LevelTimeSpeedText = "Geschwindigkeit:  ";
				// Ends with a newline and then a space. Anything joined after it starts on a new
				// line, one space in, for example "Nächste Welle: " on one line and " 30" on the
				// next. ES, PT, PL, FR, ZH, JA, RU, KO and IT end their LevelNextWaveText and
				// LevelWaveText the same way.
				LevelNextWaveText = "Nächste Welle: \n ";
				// Like LevelNextWaveText above, this ends with a newline and a space, so a wave
				// number joined after it appears on the next line rather than beside the label.
				LevelWaveText = "Welle :\n ";
				LevelLastWaveText = "Letzte Welle!";
				HardLevelWaveText = "Endlose Wellen";

				FirstWaveText = "Drücke auf die Taste";

				UpdateAttackText = "Angriff : ";
				UpdateDistanceText = "Abstand : ";
				UpdateAmmoText = "Munition : ";

				LevelText = "Stufe ";
				HardLevelText = "endlose Ebene";

				BonusShop = "Bonus-Kaufhaus: ";
				// The backslash-escaped quotes put literal double quotes around the word inside
				// the string, so they appear on screen and do not end the C# string.
				BonusShopDesc = "Klick die Tasse \"Verbesserung\", um die zu deinem Inventar hinzufügen.";
				BombDesc = "Beshädigt im kleinen Radius";
				IceDesc = "Einfriert alle Gegner auf die Karte";
				AuraDesc = "Gibt Bonus Abbruch und Geschwindigkeit für deine Kanonen.";
				PurchaseText = "Kristalle kaufen";
				ResetText = "Überladung Abwerfen";

				// Sets the German permission instructions and the Facebook texts. As in each case
				// that has them, the photo and camera versions differ only in the device they
				// name, so the shared steps that follow fit both.
				t1Ph = "Ihre Datenschutz Einstellungen lassen uns nicht Ihre Fotos zugreifen. Sie können das befestigen, wenn Sie folgende machen:";
				t1Ca = "Ihre Datenschutz Einstellungen lassen uns nicht Ihre Kamera zugreifen. Sie können das befestigen, wenn Sie folgende machen:";
				t2 = "App schließen.";
				t3 = "Einstellungen offen.";
				t4 = "App aus der Liste wählen.";
				t5Ph = "Fotos offen.";
				t5Ca = "Kamera anschalten.";
				t6 = "App offen und nochmals versuchen.";
				T1 = "Es gibt keine eingerichteten Facebook-Konten. Sie können ein Facebook-Konto in Einstellungen hinzufügen oder schaffen";
				T4 = "Wählen Sie das Facebook-Konto aus der Liste.";
				T5 = "Loggen Sie in Facebook ein.";
				break;
            // Covers the same fields as the German case. Most values keep trailing spaces, for
            // example "LIVELLI " and "Pulsante Vendita ", and those spaces stay in any text built
            // from them.
            case "IT":
                MenuSelectLevelText = "LIVELLI ";
                MenuOptionsText = "OPZIONI ";

                TutorialText = "lezione ";
                TutorialStep1Text = "Passo 1";
                TutorialStep2Text = "Passo 2";
                TutorialStep3Text = "Passo 3";
                TutorialPage1Text1 = "Sposta la torre dal pannello fino alla posizione desiderata ";
                TutorialPage1Text2 = "Prezzo per la torre ";
                TutorialPage2Text1 = "Clicca sulla torre per aprire la finestra di aggiornamento";
                TutorialPage2Text2 = "Pulsante Aggiorna ";
                TutorialPage2Text3 = "Pulsante Vendita ";
                TutorialPage2Text4 = "Prezzo aggiornamento ";
                TutorialPage3Text1 = "Non lasciar avvicinare i nemici a casa tua! ";
                TutorialPage3Text2 = "Utilizzare questo bottone per scegliere la velocità";
                TutorialPage3Text3 = "Premere questo pulsante quando tutti i nemici sono andati via";
                LevelEnemiesCountText = "Nemici rimasti:  ";

                LevelLoseText = "Hai perso! ";
                LevelWinText = "Livello completo! ";
                LevelPauseText = "Pausa ";
                LevelTimeSpeedText = "Velocità:  ";
                // The label comes before a newline, so text joined after it always starts on its
                // own line. The wave label below follows the same pattern.
                LevelNextWaveText = "Prossima Ondata: \n ";
                LevelWaveText = "Ondata:\n ";
                LevelLastWaveText = "Ultima Ondata! !";
                HardLevelWaveText = "Ondate Infinite ";

                FirstWaveText = "Premi il pulsante";

                UpdateAttackText = "attacco: ";
                UpdateDistanceText = "distanza : ";
                UpdateAmmoText = "munizioni : ";

                LevelText = "livello ";
                HardLevelText = "livello infinito";

                BonusShop = "Il negozio di bonus: ";
                BonusShopDesc = "Clicca sul bottone di ammodernamento per aggingerlo nehli attrezzi ";
                BombDesc = "Arreca danni entro il raggio piccolo ";
                IceDesc = "Surgela tutti i nemici sulla mappa ";
                AuraDesc = "Da un danno gratuito e aumenta la velocitá delle sue cannoni ";
                PurchaseText = "Ottenere i cristalli  ";
                ResetText = "Ridurre sovraccarica";

                t1Ph = "Le impostazioni sulla privacy ci impediscono di accedere alle foto. È possibile risolvere questo problema nel modo seguente:";
                t1Ca = "Le impostazioni sulla privacy ci impediscono di accedere alla videocamera. È possibile risolvere questo problema nel modo seguente:";
                t2 = "Chiudi questa app.";
                t3 = "Apri le impostazioni.";
                t4 = "Seleziona questa app dall'elenco.";
                t5Ph = "Inserisci le foto.";
                t5Ca = "Accendi la fotocamera.";
                t6 = "Apri questa app e riprova.";
                T1 = "Non ci sono account Facebook accessibili. È possibile aggiungere o creare un account Facebook nelle impostazioni";
                T4 = "Seleziona Facebook nell'elenco.";
                T5 = "Accedi al Facebook.";
                break;
            // Assigns the same set of fields as the German and Italian cases, including the
            // permission steps and the Facebook texts. The three step labels have two spaces
            // before the digit.
            case "ES":
                MenuSelectLevelText = "NIVELES";
                MenuOptionsText = "Ajustes";

                TutorialText = "tutorial ";
                TutorialStep1Text = "Paso  1";
                TutorialStep2Text = "Paso  2";
                TutorialStep3Text = "Paso  3";
                TutorialPage1Text1 = "Arrastra la torre desde el panel en el fondo al lugar de la torre";
                TutorialPage1Text2 = "Precio para colocar la torre";
                TutorialPage2Text1 = "Haz clic en la torre para abrir la ventana de mejoras";
                TutorialPage2Text2 = "Botón de mejora";
                TutorialPage2Text3 = "Botón de vender";
                TutorialPage2Text4 = "Precio de mejora";
                TutorialPage3Text1 = "¡No dejes que los enemigos acerquen a tu casa!";
                TutorialPage3Text2 = "Utiliza estas botones para controlar la velosidad del tiempo";
                TutorialPage3Text3 = "Toca en este botón cuando se van los enemigos";
                LevelEnemiesCountText = "Enemigos restante: ";

                LevelLoseText = "¡Has perdido!";
                LevelWinText = "¡Nivel completado!";
                LevelPauseText = "Pausa";
                LevelTimeSpeedText = "Velocidad: ";
                LevelNextWaveText = "Próxima oleada: \n ";
                LevelWaveText = "oleada:\n ";
                LevelLastWaveText = "Última oleada!";
                HardLevelWaveText = "Oleadas infinitas";

                FirstWaveText = "Aprieta el botón";

                UpdateAttackText = "ataque : ";
                UpdateDistanceText = "distancia: ";
                UpdateAmmoText = "munición : ";

                LevelText = "Nivel  ";
                HardLevelText = "nivel sin fin";

                BonusShop = "Tienda de bonos: ";
                BonusShopDesc = "Haz clic en el botón de mejoracion, para añadirlo a tu inventario ";
                BombDesc = "Hace daño en una área pequeña.  ";
                IceDesc = "Congela todos los enemigos en el mapa ";
                AuraDesc = "Causa una perdida de bonos y reduce la velocidad de tus armas.  ";
                PurchaseText = "Adquiere los cristales  ";
                ResetText = "Reinicia la recarga";

                t1Ph = "Los ajustes de privacidad nos impiden el acceso a sus fotos. Puede solucionar este problema haciendo lo siguiente:";
                t1Ca = "Los ajustes de privacidad nos impiden el acceso a la cámara. Puede solucionar este problema haciendo lo siguiente:";
                t2 = "Cierra esta aplicación.";
                t3 = "Abre los ajustes.";
                t4 = "Selecciona esta aplicación de la lista.";
                t5Ph = "Enciende las fotos.";
                t5Ca = "Enciende la cámara.";
                t6 = "Abre esta aplicación y vuelve a intentarlo.";
                T1 = "No hay cuentas de Facebook configuradas. Usted puede agregar o crear una cuenta de Facebook en la configuración";
                T4 = "Seleccione Facebook en la lista.";
                T5 = "Inicie sesión en Facebook.";
                break;
            // Assigns the same fields as the earlier translated cases. Several values keep
            // trailing spaces, as in "NÍVEIS " and "Pausa ".
            case "PT":
                MenuSelectLevelText = "NÍVEIS ";
                MenuOptionsText = "OPÇÕES ";

                TutorialText = "TUTORIAL ";
                TutorialStep1Text = "Fase  1";
                TutorialStep2Text = "Fase  2";
                TutorialStep3Text = "Fase  3";
                TutorialPage1Text1 = "Mover a torre do painel para a posição desejada ";
                TutorialPage1Text2 = "Preço para a torre ";
                TutorialPage2Text1 = "Clique na torre para abrir a janela de atualização ";
                TutorialPage2Text2 = "Botão para Atualizar ";
                TutorialPage2Text3 = "botão para a Venda ";
                TutorialPage2Text4 = "Preço atualização ";
                TutorialPage3Text1 = "Os inimigos não devem se aproximar! ";
                TutorialPage3Text2 = "Utilize este botão para selecionar a velocidade ";
                TutorialPage3Text3 = "Pressione este botão quando todos os inimigos foram embora";
                LevelEnemiesCountText = "Inimigos ainda vivos:  ";

                LevelLoseText = "Você perdeu! ";
                LevelWinText = "Nível completo! ";
                LevelPauseText = "Pausa ";
                LevelTimeSpeedText = "velocidade: ";
                LevelNextWaveText = "Próxima onda: \n ";
                LevelWaveText = "onda:\n ";
                LevelLastWaveText = "Última onda! ";
                HardLevelWaveText = "Ondas infinitas ";

                FirstWaveText = "Pressione o botão";

                UpdateAttackText = "ataque : ";
                UpdateDistanceText = "distância : ";
                UpdateAmmoText = "munição : ";

                LevelText = "nível ";
                HardLevelText = "nível sem fim";

                BonusShop = "Loja de bônus: ";
                // The value starts with a run of spaces, and they stay part of the string wherever
                // it is shown. The PL case gives BonusShopDesc the same leading spaces.
                BonusShopDesc = "            Toque no botão para melhorar e acrescentar ao seu inventário ";
                BombDesc = "Destruir em pequeno raio  ";
                IceDesc = "Congela todos os inimigos no mapa ";
                AuraDesc = "Dá muitos bônus e fazer seus canhões mais rápido  ";
                PurchaseText = "Pbter cristais  ";
                ResetText = "Cancelar sobrecarga";

                t1Ph = "Suas ajustes de privacidade nos impedindo de acessar suas fotos. Você pode corrigir isso fazendo o seguinte:";
                t1Ca = "Suas ajustes de privacidade nos impedindo de acessar a sua câmera. Você pode corrigir isso fazendo o seguinte:";
                t2 = "Feche esse app.";
                t3 = "Abra as ajustes.";
                t4 = "Selecione esse app da lista.";
                t5Ph = "Ligue as fotos.";
                t5Ca = "Ligue a câmera.";
                t6 = "Abra esse app e tente novamente.";
                T1 = "Não há contas do Facebook configuradas. Você pode adicionar ou criar uma conta no Facebook em configurações";
                T4 = "Selecione Facebook na lista.";
                T5 = "Faça o login no Facebook.";
                break;

            // Assigns the menu, tutorial, level, upgrade and shop fields, but none of the t1Ph
            // through T5 permission and Facebook texts. Those keep whatever they held before the
            // call: English if this is the first call, or the language of the last case that
            // assigned them.
            case "PL":
                MenuSelectLevelText = "POZIOMY ";
                MenuOptionsText = "OPCJE ";

                TutorialText = "Tutorial ";
                TutorialStep1Text = "Krok  1";
                TutorialStep2Text = "Krok  2";
                TutorialStep3Text = "Krok  3";
                TutorialPage1Text1 = "Przeciągnij wieżę z dolu na miejsce";
                TutorialPage1Text2 = "Cena do rozmieszczenie wieży";
                TutorialPage2Text1 = "Kliknij na wieżę, aby otworzyć okno aktualizacji ";
                TutorialPage2Text2 = "Przycisk Aktualizacja";
                TutorialPage2Text3 = "Prycisk sprzedaży";
                TutorialPage2Text4 = "Koszt aktualizacji ";
                TutorialPage3Text1 = "Nie pozwól wrogowi zbliżyć się do bazy! ";
                TutorialPage3Text2 = "Przyciski tę potrzebne, aby kontrolować szybkość czasu";
                TutorialPage3Text3 = "Naciśnij ten przycisk i wszyscy wrogowie będą pokonane";
                LevelEnemiesCountText = "Zostało wrogów: ";

                LevelLoseText = "Przegrałeś! ";
                LevelWinText = "Poziom jest skończony! ";
                LevelPauseText = "Pauza ";
                LevelTimeSpeedText = "Szybkość: ";
                LevelNextWaveText = "Następny atak:\n ";
                LevelWaveText = "Atak:\n ";
                LevelLastWaveText = "Ostatni atak! ";
                HardLevelWaveText = "Nieskończony atak";

                FirstWaveText = "Naciśnij przycisk";

                UpdateAttackText = "atak : ";
                UpdateDistanceText = "odległość : ";
                UpdateAmmoText = "amunicja : ";

                LevelText = "Poziom  ";
                HardLevelText = "poziom nieograniczone";

                BonusShop = "Sklep bonusów: ";
                BonusShopDesc = "            Dotknij przycisku ulepszenia i dodaj go do swojego ekwipunku ";
                BombDesc = "Rani w małym promieniu  ";
                IceDesc = "Zamraża wszystkich wrogów na mapie ";
                AuraDesc = "Zwiększa obrażenia i szybkość ataku twoich dział  ";
                PurchaseText = "Zdobądź kryształy  ";
                ResetText = "Anuluj przeładowanie";

                // Reached with the permission and Facebook fields unchanged by this case.
                break;

            // Assigns the full set of fields, like the German case. Words the English text leaves
            // out, such as the word for the castle, appear here, so these lines can be longer than
            // their English versions.
            case "FR":
                MenuSelectLevelText = "NIVEAUX";
                MenuOptionsText = "PARAMÈTRES";

                TutorialText = "tutoriel ";
                TutorialStep1Text = "Pas 1";
                TutorialStep2Text = "Pas 2";
                TutorialStep3Text = "Pas 3";
                TutorialPage1Text1 = "Mets le château sur le carré pour le construire";
                TutorialPage1Text2 = "Prix de la construction";
                TutorialPage2Text1 = "Clique sur le château pour ouvrir la fenêtre de mise à jour";
                TutorialPage2Text2 = "Mise à jour";
                TutorialPage2Text3 = "Vente";
                TutorialPage2Text4 = "Prix de mise à jour";
                TutorialPage3Text1 = "Ne laisse pas les ennemis s'approcher de ton château!";
                TutorialPage3Text2 = "Utilise ces boutons pour régler la vitesse du temps";
                TutorialPage3Text3 = "Clique sur ce bouton quand il y n'a plus d'ennemis";
                LevelEnemiesCountText = "Ennemis à tuer: ";

                LevelLoseText = "Tu as perdu!";
                LevelWinText = "Niveau Achevé!";
                LevelPauseText = "Pause";
                LevelTimeSpeedText = "Vitesse: ";
                LevelNextWaveText = "Vague Suivante:\n ";
                LevelWaveText = "Vague:\n ";
                LevelLastWaveText = "Dernière Vague!";
                HardLevelWaveText = "Vagues infinies";

                FirstWaveText = "Clique sur le bouton";

                UpdateAttackText = "attaque : ";
                UpdateDistanceText = "distance: ";
                UpdateAmmoText = "munitions : ";

                LevelText = "Niveau  ";
                HardLevelText = "niveau sans fin";

                BonusShop = "Boutique des bonuses: ";
                BonusShopDesc = "Cliquez sur le bouton d'amélioration, pour l'ajouter à votre inventaire ";
                BombDesc = "Inflige des dégâts dans un petit rayon ";
                IceDesc = "Gèle tous les ennemis sur la carte ";
                AuraDesc = "Donne un bonus de dégâts et la vitesse d'attaque aux vos armes ";
                PurchaseText = "Acheter des cristaux ";
                ResetText = "Réinitialiser le recharge";

                t1Ph = "Vos réglages de confidentialité nous empêchent d'accéder à vos photos. Vous pouvez faire le suivant:";
                t1Ca = "Vos réglages de confidentialité nous empêchent d'accéder à votre appareil photo. Vous pouvez faire le suivant:";
                t2 = "Fermez l'appli.";
                t3 = "Ouvrez les Réglages.";
                t4 = "Sélectionnez l'appli dans la liste.";
                t5Ph = "Actibez les Photos.";
                t5Ca = "Activez l'Appareil Photo.";
                t6 = "Lancez l'appli encore une fois.";
                T1 = "Aucun profil Facebook trouvé. Vous pouvez ajouter ou créer un profil dans la rubrique Réglages.";
                T4 = "Dans la liste, sélectionnez Facebook.";
                T5 = "Connectez-vous à Facebook.";
                break;

            // Assigns the full set of fields. Many values use full-width punctuation such as "！"
            // and "：", while the labels that take a value, such as LevelNextWaveText, still end
            // with a newline and a space, like the other languages.
            case "ZH":
                MenuSelectLevelText = "级别";
                MenuOptionsText = "选项";

                TutorialText = "教程";
                TutorialStep1Text = "步 1";
                TutorialStep2Text = "步 2";
                TutorialStep3Text = "步 3";
                TutorialPage1Text1 = "把大厦拖动到塔场";
                TutorialPage1Text2 = "放置大厦价格";
                TutorialPage2Text1 = "为了打开升级窗口，你要点击大厦";
                TutorialPage2Text2 = "升级按钮";
                TutorialPage2Text3 = "卖出按钮";
                TutorialPage2Text4 = "费用更新";
                TutorialPage3Text1 = "不可以让敌人接近你的家！";
                TutorialPage3Text2 = "使用这些按钮来控制车速、时间";
                TutorialPage3Text3 = "没有敌人了时，按下这个按钮";
                LevelEnemiesCountText = "留下的敌人： ";

                LevelLoseText = "你输了！";
                LevelWinText = "等级完成！";
                LevelPauseText = "暂停";
                LevelTimeSpeedText = "速度： ";
                LevelNextWaveText = "下一波：\n ";
                LevelWaveText = "波:\n ";
                LevelLastWaveText = "最后一波！";
                HardLevelWaveText = "无限的波";

                FirstWaveText = "按下按钮";

                UpdateAttackText = "攻击 : ";
                UpdateDistanceText = "距离: ";
                UpdateAmmoText = "弹药 : ";

                LevelText = "级别 ";
                HardLevelText = "无尽的水平";

                BonusShop = "奖金商店: ";
                BonusShopDesc = "点击升按钮为加在器具";
                BombDesc = "加以损失在不大的地区";
                IceDesc = "冰镇都敌军在关卡";
                AuraDesc = "给你损失奖金和冲锋速度";
                PurchaseText = "买水晶";
                ResetText = "复位气压";

                t1Ph = "您的隐私设置不让进入您的照片。为了解决这个问题，你要：";
                t1Ca = "您的隐私设置不让进入您的相机。为了解决这个问题，你要：";
                t2 = "关闭这个应用程序";
                t3 = "打开设置";
                t4 = "在清单选择这个应用";
                t5Ph = "开照片";
                t5Ca = "开相机";
                t6 = "打开这个应用在试一遍";
                T1 = "没有Facebook帐号。你可以在设置添加或者创造一个。";
                T4 = "在清单选择Facebook。";
                T5 = "登录Facebook。";
                break;

            // Assigns the same full set of fields. Because the English names of the tutorial
            // labels are not touched here, a Japanese player still sees those five labels in
            // English.
            case "JA":
                MenuSelectLevelText = "ステージ";
                MenuOptionsText = "設定";

                TutorialText = "チュートリアル ";
                TutorialStep1Text = "ステップ 1";
                TutorialStep2Text = "ステップ 2";
                TutorialStep3Text = "ステップ 3";
                TutorialPage1Text1 = "下のパネルからタワースポットにタワーを移してください";
                TutorialPage1Text2 = "タワー設置料金";
                TutorialPage2Text1 = "アップグレードオプションを見るためにタワーを押してください";
                TutorialPage2Text2 = "アップグレードボタン";
                TutorialPage2Text3 = "売却ボタン";
                TutorialPage2Text4 = "アップグレード料金";
                TutorialPage3Text1 = "敵を本部に近づけさせてはいけません！";
                TutorialPage3Text2 = "時間のスピードをコントロールするためにこのボタンを使ってください";
                TutorialPage3Text3 = "敵を全滅させたら、このボタンを押してください";
                LevelEnemiesCountText = "敵残り: ";

                LevelLoseText = "失敗！";
                LevelWinText = "ステージクリア！";
                LevelPauseText = "停止";
                LevelTimeSpeedText = "スピード： ";
                LevelNextWaveText = "次のウェーブ：\n ";
                LevelWaveText = "ウェーブ：\n ";
                LevelLastWaveText = "最後のウェーブ！";
                HardLevelWaveText = "永遠ゲーム";

                FirstWaveText = "ボタンを押してください";

                UpdateAttackText = "攻撃 : ";
                UpdateDistanceText = "距離: ";
                UpdateAmmoText = "弾薬 : ";

                LevelText = "ステージ ";
                HardLevelText = "無限のレベル";

                BonusShop = "ボーナスショップ: ";
                BonusShopDesc = "それを持ち物に追加するために、改善ボタンをクリックしてください";
                BombDesc = "小半径のダメージを与えます";
                IceDesc = "地図のすべての敵をフリーズします";
                AuraDesc = "ボーナスダメージや、銃の攻撃スピードを与えます ";
                PurchaseText = "結晶を購入します ";
                ResetText = "過充電リセットします";

                t1Ph = "あなたのプライバシー設定は写真のアクセスを予防します。次の通りにすればそれを治す可能です。";
                t1Ca = "あなたのプライバシー設定はカメラのアクセスを予防します。次の通りにすればそれを治す可能です。";
                t2 = "アプリを閉める";
                t3 = "設定を開ける";
                t4 = "リストでアプリを選ぶ";
                t5Ph = "写真を開ける";
                t5Ca = "カメラをスタートする";
                t6 = "アプリを開けてもう一度やってみる";
                T1 = "設定されたFacebookアカウントがありません。設定でFacebookアカウントが作成できます。";
                T4 = "リストからFacebookを選んでください";
                T5 = "Facebookにログインしてください";
                break;

            // Assigns the full set of fields. LevelEnemiesCountText and LevelNextWaveText use
            // shortened words ending in a period, which keeps the labels short while the newline
            // in LevelNextWaveText still pushes the value to the next line.
            case "RU":
                MenuSelectLevelText = "УРОВНИ";
                MenuOptionsText = "НАСТРОЙКИ";

                TutorialText = "ОБУЧЕНИЕ";
                TutorialStep1Text = "Шаг 1";
                TutorialStep2Text = "Шаг 2";
                TutorialStep3Text = "Шаг 3";
                TutorialPage1Text1 = "Перенесите башню с нижней панели на точку для установки";
                TutorialPage1Text2 = "Цена за установку башни";
                TutorialPage2Text1 = "Нажмите на башню, чтобы открыть окно информации";
                TutorialPage2Text2 = "Кнопка улучшения";
                TutorialPage2Text3 = "Кнопка уничтожения";
                TutorialPage2Text4 = "Стоимость улучшения";
                TutorialPage3Text1 = "Не дайте врагам добраться до вашей базы!";
                TutorialPage3Text2 = "Используйте эти кнопки, чтобы изменять скорость времени";
                TutorialPage3Text3 = "Нажмите эту кнопку, когда все враги будут мертвы";
                LevelEnemiesCountText = "Ост. врагов: ";

                LevelLoseText = "Вы проиграли!";
                LevelWinText = "Уровень пройден!";
                LevelPauseText = "Пауза";
                LevelTimeSpeedText = "Скорость: ";
                LevelNextWaveText = "До след. волны:\n ";
                LevelWaveText = "Волна:\n ";
                LevelLastWaveText = "Последняя волна!";
                HardLevelWaveText = "Бесконечные волны";

                FirstWaveText = "Нажмите кнопку";

                UpdateAttackText = "Сила атаки: ";
                UpdateDistanceText = "Расстояние: ";
                UpdateAmmoText = "Патроны: ";

                LevelText = "Уровень ";
                HardLevelText = "Бесконечный уровень";

                BonusShop = "Магазин бонусов: ";
                BonusShopDesc = "Кликните на кнопку улучшения, чтобы добавить его в свой инвентарь";
                BombDesc = "Наносит урон в небольшом радиусе";
                IceDesc = "Замораживает всех врагов на карте";
                AuraDesc = "Дает бонусный урон и скорость атаки вашим пушкам";
                PurchaseText = "Приобрести кристаллы";
                ResetText = "Сбросить перезарядку";

                t1Ph = "Ваши настройки безопасности ограничивают доступ к фотографиям. Вы можете исправить это следующим образом:";
                t1Ca = "Ваши настройки безопасности ограничивают доступ к камере. Вы можете исправить это следующим образом:";
                t2 = "Закрыть приложение";
                t3 = "Открыть настройки";
                t4 = "Выбрать приложение из списка";
                t5Ph = "Открыть фотографии";
                t5Ca = "Включить камеру";
                t6 = "Открыть приложение и попробовать снова";
                // The value begins with a space character, so the Russian Facebook message starts
                // one space in from wherever it is placed.
                T1 = " Нет настроенных учетных записей Facebook. Вы можете добавить учетную запись в настройках";
                T4 = "Выберите Facebook из списка.";
                T5 = "Войдите в Facebook.";
                break;

            // Assigns the full set of fields, including the permission and Facebook texts, in the
            // same order as the other complete cases.
            case "KO":
                MenuSelectLevelText = "레벨들";
                MenuOptionsText = "옵션 ";

                TutorialText = "튜토리얼 ";
                TutorialStep1Text = "단계 1";
                TutorialStep2Text = "단계 2";
                TutorialStep3Text = "단계 3";
                TutorialPage1Text1 = "하단 패널에서 타워 자리에 타워를 드래그해 주십시오";
                TutorialPage1Text2 = "타워를 내놓는 가격";
                TutorialPage2Text1 = "업그레이드 창을 열기 위해 타워를 클릭해 주십시오";
                TutorialPage2Text2 = "업그레이드 버튼";
                TutorialPage2Text3 = "판매 버튼 ";
                TutorialPage2Text4 = "업그레이드 비용 ";
                TutorialPage3Text1 = "적들이 당신의 집에 가까워지지 얺도록 노력하십시오!";
                TutorialPage3Text2 = "시간의 속도를 제어하기 위해 그 버튼을 사용하십시오";
                TutorialPage3Text3 = "모든 적을 사라지면 버튼을 누르십시오";
                LevelEnemiesCountText = "적들은 사라졌어요 :  ";

                LevelLoseText = "당신은 지었습니다! ";
                LevelWinText = "레벨을 완료했습니다!";
                LevelPauseText = "일시 정지 ";
                LevelTimeSpeedText = "속도 :  ";
                LevelNextWaveText = "다음 웨이브 : \n ";
                LevelWaveText = "웨이브 :\n ";
                LevelLastWaveText = "마지막 웨이브! ";
                HardLevelWaveText = "무한 웨이브 ";

                FirstWaveText = "버튼을 눌러 주십시오";

                UpdateAttackText = "공격 : ";
                UpdateDistanceText = "거리: ";
                UpdateAmmoText = "탄약 : ";

                LevelText = "레벨  ";
                HardLevelText = "끝없는 수준";

                BonusShop = "보너스 숍: ";
                BonusShopDesc = "인벤토리에 추가하도록 개선 버튼을 누르세요";
                BombDesc = "작은 지역 내에 피해를 줍니다";
                IceDesc = "지도에 있는 적 모두를 동결합니다";
                AuraDesc = "보너스 피해와 대포의 공격 속도를 줍니다 ";
                PurchaseText = "결정 획득";
                ResetText = "과충전 취소";

                t1Ph = "현재 개인 정보 보호가 사진 접속을 막고 있습니다. 이것을 다음과 같이 고칠 수 있습니다:";
                t1Ca = "현재 개인 정보 보호가 카메라 접속을 막고 있습니다. 이것을 다음과 같이 고칠 수 있습니다:";
                t2 = "이 애플리케이션을 닫으세요.";
                t3 = "설정에 들어가세요.";
                t4 = "목록에서 그 애플리케이션을 선택하세요.";
                t5Ph = "사진을 켜세요.";
                t5Ca = "카메라를 켜세요.";
                t6 = "애플리케이션을 다시 열어 보세요.";
                T1 = "페이스북 계정을 찾을 수 없습니다. 설정에서 계정을 추가하거나 새로 등록할 수 있습니다.";
                T4 = "목록에서 페이스북을 선택하세요";
                T5 = "페이스북에 로그인하세요";
                break;

			// These six codes each match a case that assigns nothing. For them the call behaves
			// exactly like "EN" or an unknown code: every field keeps its current value.
			case "TR":

				break;

			// A matched code with an empty body: every field stays as it was before the call.
			case "HI":

				break;

            // Like the cases around it, this reaches break with no assignment, so English text
            // stays only if no other language was applied earlier.
            case "DA":

				break;

            // Assigns no fields; the text stays in whichever language the most recent translated
            // case left it.
            case "NB":

				break;

			// Empty like the other codes in this group, so it changes nothing and needs no
			// separate handling before the break.
			case "MK":

				break;
			// The last case in the switch. With nothing assigned, the call returns with every
			// field as it was.
			case "FO":

				break;

        }
    }
}
