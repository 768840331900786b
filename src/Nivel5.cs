/*
 * Sets up a level with two mirrored paths and eight wave definitions, then adds two more paths
 * after a timed delay. Start grants 200 gold, builds the map, then calls get_spawn_points,
 * set_waves and set_spawn_points in that order. set_waves gives every present spawn point the same
 * waves, indexed 0 to 7. acciones_extra accumulates scaled time in contador and calls hola once
 * when contador reaches contador_max. hola adds two paths and one spawn point, fills rows 2 and 3
 * of oleadas with five waves each, and calls start_waves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Nivel5 : Nivel
{
    /// <summary>
    /// Scaled time summed by acciones_extra until it reaches contador_max.
    /// </summary>
    public float contador;
    /// <summary>
    /// True once hola has been called; it keeps acciones_extra from calling hola a second time.
    /// </summary>
    public bool hola_lanzada;
    /// <summary>
    /// Delay threshold for contador, 120 by default.
    /// </summary>
    public float contador_max = 120f;

    // Start is called before the first frame update
    void Start()
    {
        // interfaz is used on the next line, so set_interfaz must come first.
        set_interfaz();
        interfaz.dar_oro(200);

        mapa = new Mapa();
        mapa.genera_mapa(mapa_ancho, mapa_alto);
        // The two paths are mirror images about x = 10. Each x becomes 20 − x while y stays the
        // same, so (1,19) pairs with (19,19), (5,5) with (15,5) and (9,11) with (11,11).
        Vector2[] puntos = new Vector2[8];
        puntos[0] = new Vector2(1, 19);
        puntos[1] = new Vector2(1, 1);
        // Both paths contain (10,1) and (10,5), so they have that stretch in common before turning
        // to x = 5 and x = 15.
        puntos[2] = new Vector2(10, 1);
        puntos[3] = new Vector2(10, 5);
        puntos[4] = new Vector2(5, 5);
        puntos[5] = new Vector2(5, 15);
        puntos[6] = new Vector2(9, 15);
        puntos[7] = new Vector2(9, 11);
        mapa.genera_camino(0, puntos, 3);
        puntos = new Vector2[8];
        puntos[0] = new Vector2(19, 19);
        puntos[1] = new Vector2(19, 1);
        puntos[2] = new Vector2(10, 1);
        puntos[3] = new Vector2(10, 5);
        puntos[4] = new Vector2(15, 5);
        puntos[5] = new Vector2(15, 15);
        puntos[6] = new Vector2(11, 15);
        puntos[7] = new Vector2(11, 11);
        mapa.genera_camino(0, puntos, 3);

        // set_waves reads spawn_points, so get_spawn_points has to run before it. set_spawn_points
        // runs after oleadas is filled.
        get_spawn_points();
        set_waves();
        set_spawn_points();
    }

    public override void set_waves()
    {
        // init_waves prepares oleadas before the loops write oleadas[count][count2].
        init_waves();

        Wave wave;
        int numero = 1;
        string[] enemigos = new string[] { };
        int[] num_enemigos = new int[] { };
        float[] intervalo = new float[] { };
        int[] veces = new int[] { };
        // oro starts at 0, but only the first two branches assign it, to 20 and then 10. Waves 2
        // to 7 keep 10. The next spawn point's wave 0 sets it back to 20.
        int oro = 0;
        int gas = 0;
        float wait_time = 1.0f;

        // Null or destroyed spawn points fail Unity's object-to-bool test and are skipped. The
        // waves depend only on count2, so each present point gets the same list.
        for (int count = 0; count < spawn_points.Length; count++)
        {
            if (spawn_points[count])
            {
                for (int count2 = 0; count2 < numero_oleadas; count2++)
                {

                    // In each branch the arrays line up by index: enemigos[i] is the type,
                    // num_enemigos[i] the count, intervalo[i] the seconds between releases and
                    // veces[i] the number of releases of entry i. numero must equal their length.
                    if (count2 == 0)
                    {
                        // Wave 0: 12 S01 and 10 V10 releases, 20 oro, wait_time 1.
                        numero = 2;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "V10";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;

                        intervalo[0] = 1.2f;
                        intervalo[1] = 1f;

                        veces[0] = 12;
                        veces[1] = 10;

                        oro = 20;
                        wait_time = 1f;
                    }

                    else if (count2 == 1)
                    {
                        // Wave 1 swaps V10 for B20 and sets oro to 10, the value that every later
                        // wave inherits.
                        numero = 2;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;

                        intervalo[0] = 1.2f;
                        intervalo[1] = 1f;

                        veces[0] = 12;
                        veces[1] = 10;

                        oro = 10;
                        wait_time = 3f;
                    }
                    else if (count2 == 2)
                    {
                        // Wave 2: 14 S01 and 20 B20 releases with wait_time 5. oro is still 10
                        // from wave 1.
                        numero = 2;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;

                        intervalo[0] = 1f;
                        intervalo[1] = 0.8f;

                        veces[0] = 14;
                        veces[1] = 20;

                        wait_time = 5f;
                    }
                    else if (count2 == 3)
                    {
                        // Wave 3 brings V10 back: 20 + 10 + 30 = 60 releases. wait_time drops to 4
                        // from 5.
                        numero = 3;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";
                        enemigos[2] = "V10";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;

                        intervalo[0] = 3f;
                        intervalo[1] = 2f;
                        intervalo[2] = 0.5f;

                        veces[0] = 20;
                        veces[1] = 10;
                        veces[2] = 30;

                        wait_time = 4f;
                    }
                    else if (count2 == 4)
                    {
                        // Wave 4 lists V10 twice, with intervalo 0.5 and 1 and veces 28 and 70,
                        // for 36 + 8 + 28 + 70 = 142 releases. From here on wait_time is 7.
                        numero = 4;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";
                        enemigos[2] = "V10";
                        enemigos[3] = "V10";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;

                        intervalo[0] = 2f;
                        intervalo[1] = 2f;
                        intervalo[2] = 0.5f;
                        intervalo[3] = 1f;

                        veces[0] = 36;
                        veces[1] = 8;
                        veces[2] = 28;
                        veces[3] = 70;

                        wait_time = 7f;
                    }
                    else if (count2 == 5)
                    {
                        // Wave 5 puts K13 where wave 4 had its first V10 entry: 38 + 8 + 2 + 40 =
                        // 88 releases.
                        numero = 4;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";
                        enemigos[2] = "K13";
                        enemigos[3] = "V10";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;

                        intervalo[0] = 1.5f;
                        intervalo[1] = 2f;
                        // K13 is given intervalo 10, far above the other entries, which range from
                        // 0.5 to 3.
                        intervalo[2] = 10f;
                        intervalo[3] = 1f;

                        veces[0] = 38;
                        veces[1] = 8;
                        veces[2] = 2;
                        veces[3] = 40;

                        wait_time = 7f;
                    }
                    else if (count2 == 6)
                    {
                        // Wave 6 keeps wave 5's four types with higher counts, 60 + 18 + 4 + 50 =
                        // 132 releases. V10's intervalo drops to 0.5.
                        numero = 4;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";
                        enemigos[2] = "K13";
                        enemigos[3] = "V10";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;

                        intervalo[0] = 1.5f;
                        intervalo[1] = 1f;
                        intervalo[2] = 10f;
                        intervalo[3] = 0.5f;

                        veces[0] = 60;
                        veces[1] = 18;
                        veces[2] = 4;
                        veces[3] = 50;

                        wait_time = 7f;
                    }
                    else if (count2 == 7)
                    {
                        // Wave 7 adds K11 as a fifth entry, so numero is 5 and all four arrays
                        // have five slots. Total: 63 + 16 + 6 + 80 + 350 = 515 releases.
                        numero = 5;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S01";
                        enemigos[1] = "B20";
                        enemigos[2] = "K13";
                        enemigos[3] = "V10";
                        enemigos[4] = "K11";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;
                        num_enemigos[4] = 1;

                        intervalo[0] = 1.5f;
                        intervalo[1] = 1f;
                        intervalo[2] = 10f;
                        intervalo[3] = 0.5f;
                        intervalo[4] = 0.5f;

                        veces[0] = 63;
                        veces[1] = 16;
                        veces[2] = 6;
                        veces[3] = 80;
                        // The last wave releases K11 350 times, the most in this level.
                        veces[4] = 350;

                        wait_time = 7f;
                    }

                    // One new Wave per spawn point and index. Any index of 8 or more would pass
                    // the previous iteration's arrays and values again, since no branch assigns
                    // them.
                    wave = new Wave();
                    wave.set_up(spawn_points[count].gameObject, numero, enemigos, num_enemigos, intervalo, veces, oro, gas, wait_time);
                    oleadas[count][count2] = wave;
                }
            }
        }
    }

    /// <summary>
    /// Each call advances contador by Time.deltaTime times game_speed while it is below
    /// contador_max. At game_speed 1, hola is reached after 120 seconds of Time.deltaTime.
    /// </summary>
    public override void acciones_extra()
    {
            if (contador < contador_max)
            {
                contador += Time.deltaTime * game_speed;
            }
            else
            {
                if (!hola_lanzada)
                {
                    // The flag is raised before hola runs, so a later call takes this branch
                    // without calling hola again.
                    hola_lanzada = true;
                    hola();
                }
            }
    }

    /// <summary>
    /// Two paths along y = 5 start at x = 0 and x = 20 and both end at (10,5), a point contained in
    /// both Start paths. Each is passed first argument 2 and last argument 1.
    /// </summary>
    public void hola()
    {
        Vector2[] puntos = new Vector2[2];
        puntos[0] = new Vector2(0, 5);
        puntos[1] = new Vector2(10, 5);
        mapa.genera_camino(2, puntos, 1);
        puntos = new Vector2[2];
        puntos[0] = new Vector2(20, 5);
        puntos[1] = new Vector2(10, 5);
        mapa.genera_camino(2, puntos, 1);

        // Only one spawn point is added, yet both rows filled below are tied to it.
        GameObject punto_aparicion = add_spawn_point();

        Wave wave;
        int numero = 1;
        string[] enemigos = new string[] { };
        int[] num_enemigos = new int[] { };
        float[] intervalo = new float[] { };
        int[] veces = new int[] { };
        // Every wave built here grants 10 oro.
        int oro = 10;
        int gas = 0;
        float wait_time = 1.0f;

        // The outer loop fills rows 2 and 3 of oleadas with the same waves. The inner loop writes
        // slots 0 to 4 of each row, so both rows need at least five slots.
        for (int count = 0; count < 2; count++) { 
        for (int count2 = 0; count2 < 5; count2++)
        {
            // Waves 0 and 1: 10 B20 releases at intervalo 1. Waves 2 and 3: 20 releases at
            // intervalo 0.5.
            if (count2 == 0)
            {
                numero = 1;
                enemigos = new string[numero];
                num_enemigos = new int[numero];
                intervalo = new float[numero];
                veces = new int[numero];

                enemigos[0] = "B20";

                num_enemigos[0] = 1;

                intervalo[0] = 1f;

                veces[0] = 10;

                wait_time = 1.0f;
            }
            else if (count2 == 1)
            {
                numero = 1;
                enemigos = new string[numero];
                num_enemigos = new int[numero];
                intervalo = new float[numero];
                veces = new int[numero];

                enemigos[0] = "B20";

                num_enemigos[0] = 1;

                intervalo[0] = 1f;

                veces[0] = 10;

                wait_time = 1.0f;
            }
            else if (count2 == 2)
            {
                numero = 1;
                enemigos = new string[numero];
                num_enemigos = new int[numero];
                intervalo = new float[numero];
                veces = new int[numero];

                enemigos[0] = "B20";

                num_enemigos[0] = 1;

                intervalo[0] = 0.5f;

                veces[0] = 20;

                wait_time = 1.0f;
            }
            else if (count2 == 3)
            {
                numero = 1;
                enemigos = new string[numero];
                num_enemigos = new int[numero];
                intervalo = new float[numero];
                veces = new int[numero];

                enemigos[0] = "B20";

                num_enemigos[0] = 1;

                intervalo[0] = 0.5f;

                veces[0] = 20;

                wait_time = 1.0f;
            }

            // count2 4 matches no branch, so slot 4 receives the arrays and values built for
            // count2 3: B20, 20 releases at 0.5.
            wave = new Wave();
            wave.set_up(punto_aparicion, numero, enemigos, num_enemigos, intervalo, veces, oro, gas, wait_time);
            // 2 + count maps the outer loop's 0 and 1 to rows 2 and 3.
            oleadas[2+count][count2] = wave;
        }
    }
       // set_spawn_points and start_waves(false) run once, after both rows are written.
       set_spawn_points();
        start_waves(false);
}
}
